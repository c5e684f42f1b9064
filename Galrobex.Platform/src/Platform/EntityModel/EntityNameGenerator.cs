/*
 * Makes default item names from a prefix plus the time of day as HHmmss, using local time when
 * none is given. At 14:05:09 with prefix Draft, the result is Draft140509, so names made in the
 * same second collide.
 */
using Galrobex.Platform.Localizability;
using System;

namespace Galrobex.Platform.EntityModel;
public static class EntityNameGenerator
{
    public static string GenerateUsingDateTime(DateTime? dateTime = null)
    {
        var actualDateTime = dateTime ?? DateTime.Now;
        var formatted = actualDateTime.ToString("HHmmss");
        return SharedResources.EntityNameGenerator_NewItemPrefix + formatted;
    }

    public static string GenerateUsingDateTime(this string prefix, DateTime? dateTime = null)
    {
        var actualDateTime = dateTime ?? DateTime.Now;
        var formatted = actualDateTime.ToString("HHmmss");
        return prefix + formatted;
    }
}
