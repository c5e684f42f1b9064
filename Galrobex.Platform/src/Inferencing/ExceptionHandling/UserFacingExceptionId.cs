/*
 * Creates an identifier by resolving a sequential GUID generator on each call and returning
 * GuidUtility's encoding of a newly generated GUID.
 */
using Galrobex.Platform.DataModel;

using Calcium;

namespace Galrobex.Inferencing.ExceptionHandling;

class UserFacingExceptionId
{
    public static string CreateNew()
    {
        var idGenerator = Dependency.Resolve<ISequentialGuidGenerator>();

        string encoded
            = GuidUtility.Encode(
                idGenerator
                    .NewGuid());

        return encoded;
    }
}
