/*
 * Maps a content kind id to the region id its content goes to. It is backed by a
 * ConcurrentDictionary, so mappings can be added and read from several threads.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using Calcium;

namespace Galrobex.Shell.ApplicationModel;
public class RegionMappings : IRegionMappings{

    private readonly ConcurrentDictionary<Guid, Guid> kindToRegionMap = new();

    public void MapContentKindToRegion(Guid kindId,
                                       Guid regionId){
        // Both ids are checked with AssertArg.IsNotEmpty before anything is stored.
        AssertArg.IsNotEmpty(kindId, nameof(kindId));
        AssertArg.IsNotEmpty(regionId, nameof(regionId));

        // A later mapping for the same kind replaces the earlier one.
        kindToRegionMap[kindId] = regionId;
    }

    /// <summary>
    /// The region comes back as a nullable Guid, so a false result pairs with null.
    /// </summary>
    public bool TryGetRegionId(Guid contentKindId, 
                               [NotNullWhen(true)] out Guid? regionId){
        if(kindToRegionMap.TryGetValue(contentKindId, out Guid foundRegionId)){
            regionId = foundRegionId;
            return true;
        } else{
            regionId = null;
            return false;
        }
    }
}
