/*
 * Returns a new time-ordered version 7 UUID from Medo's Uuid7, cast to Guid.
 */
using Medo;
using System;

namespace Galrobex.Platform.DataModel;



public class SequentialGuidGenerator : ISequentialGuidGenerator
{
    public Guid NewGuid()
    {
        return (Guid)Uuid7.NewUuid7();
    }
}
