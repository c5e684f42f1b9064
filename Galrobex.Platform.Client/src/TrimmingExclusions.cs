/*
 * Keeps Velopack update types and DateTime from being removed when the app is trimmed. The
 * DynamicDependency attributes tell the trimmer to keep all their members whenever the constructor
 * is kept. The constructor also records each type in the static Types set, and ClientBootstrapper
 * creates one instance at startup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velopack;

namespace Galrobex.Platform
{
    public class TrimmingExclusions
    {
        /// <summary>
        /// A HashSet, so building the class more than once adds no duplicates.
        /// </summary>
        public static HashSet<Type> Types { get; } = [];

        [DynamicDependency(DynamicallyAccessedMemberTypes.All, typeof(VelopackAssetFeed))]
        [DynamicDependency(DynamicallyAccessedMemberTypes.All, typeof(UpdateInfo))]
        [DynamicDependency(DynamicallyAccessedMemberTypes.All, typeof(VelopackAsset))]
        [DynamicDependency(DynamicallyAccessedMemberTypes.All, typeof(VelopackAssetType))]
        [DynamicDependency(DynamicallyAccessedMemberTypes.All, typeof(DateTime))]
        [DynamicDependency(DynamicallyAccessedMemberTypes.All, typeof(DateTime?))]
        public TrimmingExclusions()
        {
            PreventTrimming(typeof(VelopackAssetFeed));
            PreventTrimming(typeof(UpdateInfo));
            PreventTrimming(typeof(VelopackAsset));
            PreventTrimming(typeof(VelopackAssetType));
            PreventTrimming(typeof(DateTime?));
            PreventTrimming(typeof(DateTime));

            this.AssetType = VelopackAssetType.Delta;
        }

        public VelopackAssetType AssetType { get; set; }

        /// <summary>
        /// The annotated parameter makes the trimmer keep all members of any type passed here.
        /// </summary>
        public void PreventTrimming([DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] Type type)
        {
            Types.Add(type);
        }
    }
}
