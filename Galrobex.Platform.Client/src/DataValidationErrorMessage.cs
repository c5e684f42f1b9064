/*
 * Carries a validation error's id and message as a protobuf-net contract; both are required
 * members, numbered 1 and 2.
 */
using System;
using Calcium.UIModel.Validation;
using ProtoBuf;

namespace Galrobex.Platform
{
    [ProtoContract]
    public class DataValidationErrorMessage : IDataValidationError
    {
        [ProtoMember(1, IsRequired = true)]
        public required Guid Id { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public required string ErrorMessage { get; set; }
    }
}
