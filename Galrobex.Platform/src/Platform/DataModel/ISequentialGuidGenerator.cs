/*
 * Issues new Guids from one shared SequentialGuidGenerator instance.
 */
using Calcium.InversionOfControl;

namespace Galrobex.Platform.DataModel;

[DefaultType(typeof(SequentialGuidGenerator), Singleton = true)]
public interface ISequentialGuidGenerator
{
    Guid NewGuid();
}
