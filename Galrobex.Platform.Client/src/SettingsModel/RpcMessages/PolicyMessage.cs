/*
 * Models a protobuf oneof over nine policy message kinds. All typed members share one
 * DiscriminatedUnionObject payload whose discriminator equals the member's field number. Setting
 * any member therefore replaces whatever was held before, and every other member then reads as
 * null. protobuf-net calls the ShouldSerialize methods so that only the active member is written,
 * and when reading it fills the payload through that member's setter. The untyped Policy property
 * and OneOfKind give callers a type-switch entry point and an enum view of the same payload.
 */
using System;
using ProtoBuf;

namespace Galrobex.Platform.SettingsModel.RpcMessages
{
    [ProtoContract]
    public class PolicyMessage
    {
        /// <summary>
        /// Enum values must match the ProtoMember numbers, because OneOfKind casts the
        /// discriminator directly: None is 0 for an empty payload, EmailPolicy is 1, and so on up
        /// to AnythingGoesPolicy at 9. Reordering or inserting a value would misreport the kind.
        /// </summary>
        public enum OneOf
        {
            None = 0,
            EmailPolicy,
            RangeFloatPolicy,
            RangeIntPolicy,
            RangeLongPolicy,
            TextPolicyPolicy,
            UsernamePolicy,
            PasswordPolicy,
            ObjectPolicy,
            AnythingGoesPolicy
        }

        /// <summary>
        /// Holds both the active field number and its object; the default value has discriminator
        /// 0, which OneOfKind reports as None.
        /// </summary>
        private ProtoBuf.DiscriminatedUnionObject payload;
        /// <summary>
        /// Drops the held member whatever its kind, returning the union to the None state.
        /// </summary>
        public void Clear() { this.payload = default; }

        /// <summary>
        /// Gets or sets the behavior <see cref="EmailPolicy"/>.
        /// </summary>
        [ProtoMember(1)]
        public PolicyMessages.EmailPolicyMessage? EmailPolicy
        {
            // Returns the object only while discriminator 1 is active; if another member was set
            // last, this reads null even though the payload is not empty.
            get => this.payload.Is(1) ? (PolicyMessages.EmailPolicyMessage?)this.payload.Object : null;
            // Assigning overwrites the single shared payload, so any previously set member of
            // another kind is discarded.
            set => this.payload = new (1, value);
        }
        /// <summary>
        /// protobuf-net looks this method up by name before writing field 1, so this member is
        /// emitted only when it is the active one.
        /// </summary>
        public bool ShouldSerializeEmailPolicy() => payload.Is(1);
        /// <summary>
        /// Clears the payload only when field 1 is active; if another member holds the payload, it
        /// is left intact.
        /// </summary>
        public void ResetEmailPolicy() => ProtoBuf.DiscriminatedUnionObject.Reset(ref this.payload, 1);

        /// <summary>
        /// Gets or sets the behavior <see cref="RangeFloatPolicy"/>.
        /// </summary>
        [ProtoMember(2)]
        public PolicyMessages.RangeFloatPolicyMessage? RangeFloatPolicy
        {
            get => this.payload.Is(2) ? (PolicyMessages.RangeFloatPolicyMessage?)this.payload.Object : null;
            set => this.payload = new (2, value);
        }
        public bool ShouldSerializeRangeFloatPolicy() => payload.Is(2);
        public void ResetRangeFloatPolicy() => ProtoBuf.DiscriminatedUnionObject.Reset(ref this.payload, 2);

        /// <summary>
        /// Gets or sets the behavior <see cref="RangeIntPolicy"/>.
        /// </summary>
        [ProtoMember(3)]
        public PolicyMessages.RangeIntPolicyMessage? RangeIntPolicy
        {
            get => this.payload.Is(3) ? (PolicyMessages.RangeIntPolicyMessage?)this.payload.Object : null;
            // For example, setting EmailPolicy and then RangeIntPolicy leaves the payload at
            // discriminator 3: EmailPolicy now reads null, ShouldSerializeEmailPolicy returns
            // false, and OneOfKind reports RangeIntPolicy.
            set => this.payload = new (3, value);
        }
        public bool ShouldSerializeRangeIntPolicy() => payload.Is(3);
        public void ResetRangeIntPolicy() => ProtoBuf.DiscriminatedUnionObject.Reset(ref this.payload, 3);

        /// <summary>
        /// Gets or sets the behavior <see cref="RangeLongPolicy"/>.
        /// </summary>
        [ProtoMember(4)]
        public PolicyMessages.RangeLongPolicyMessage? RangeLongPolicy
        {
            get => this.payload.Is(4) ? (PolicyMessages.RangeLongPolicyMessage?)this.payload.Object : null;
            set => this.payload = new (4, value);
        }
        public bool ShouldSerializeRangeLongPolicy() => payload.Is(4);
        public void ResetRangeLongPolicy() => ProtoBuf.DiscriminatedUnionObject.Reset(ref this.payload, 4);

        /// <summary>
        /// Gets or sets the behavior <see cref="TextPolicyPolicy"/>.
        /// </summary>
        [ProtoMember(5)]
        public PolicyMessages.TextPolicyMessage? TextPolicyPolicy
        {
            get => this.payload.Is(5) ? (PolicyMessages.TextPolicyMessage?)this.payload.Object : null;
            set => this.payload = new (5, value);
        }
        public bool ShouldSerializeTextPolicyPolicy() => payload.Is(5);
        public void ResetTextPolicyPolicy() => ProtoBuf.DiscriminatedUnionObject.Reset(ref this.payload, 5);

        /// <summary>
        /// Gets or sets the behavior <see cref="UsernamePolicy"/>.
        /// </summary>
        [ProtoMember(6)]
        public PolicyMessages.UsernamePolicyMessage? UsernamePolicy
        {
            get => this.payload.Is(6) ? (PolicyMessages.UsernamePolicyMessage?)this.payload.Object : null;
            set => this.payload = new (6, value);
        }
        public bool ShouldSerializeUsernamePolicy() => payload.Is(6);
        public void ResetUsernamePolicy() => ProtoBuf.DiscriminatedUnionObject.Reset(ref this.payload, 6);

        /// <summary>
        /// Gets or sets the behavior <see cref="PasswordPolicy"/>.
        /// </summary>
        [ProtoMember(7)]
        public PolicyMessages.PasswordPolicyMessage? PasswordPolicy
        {
            get => this.payload.Is(7) ? (PolicyMessages.PasswordPolicyMessage?)this.payload.Object : null;
            set => this.payload = new (7, value);
        }
        public bool ShouldSerializePasswordPolicy() => payload.Is(7);
        public void ResetPasswordPolicy() => ProtoBuf.DiscriminatedUnionObject.Reset(ref this.payload, 7);

        /// <summary>
        /// Gets or sets the behavior <see cref="ObjectPolicy"/>.
        /// </summary>
        [ProtoMember(8)]
        public PolicyMessages.ObjectPolicyMessage? ObjectPolicy
        {
            get => this.payload.Is(8) ? (PolicyMessages.ObjectPolicyMessage?)this.payload.Object : null;
            set => this.payload = new (8, value);
        }
        public bool ShouldSerializeObjectPolicy() => payload.Is(8);
        public void ResetObjectPolicy() => ProtoBuf.DiscriminatedUnionObject.Reset(ref this.payload, 8);

        /// <summary>
        /// Gets or sets the behavior <see cref="AnythingGoesPolicy"/>.
        /// </summary>
        [ProtoMember(9)]
        public PolicyMessages.AnythingGoesPolicyMessage? AnythingGoesPolicy
        {
            get => this.payload.Is(9) ? (PolicyMessages.AnythingGoesPolicyMessage?)this.payload.Object : null;
            set => this.payload = new (9, value);
        }
        public bool ShouldSerializeAnythingGoesPolicy() => payload.Is(9);
        public void ResetAnythingGoesPolicy() => ProtoBuf.DiscriminatedUnionObject.Reset(ref this.payload, 9);
        #region Union Interface Implementation

        /// <summary>
        /// Excluded from serialization because the typed members already carry this same payload on
        /// the wire; this property is only a view over it.
        /// </summary>
        [ProtoIgnore]
        public IPolicyMessage? Policy
        {
            // Casts the held object directly, so it returns null when nothing is set and otherwise
            // whichever typed message is active.
            get => (IPolicyMessage?)this.payload.Object;
            set
            {
                // Null empties the payload. Any other value is matched by runtime type and routed
                // through its typed setter, which also records the matching discriminator. A value
                // that implements IPolicyMessage but is not one of the nine classes throws
                // ArgumentException and leaves the payload unchanged. A new policy kind therefore
                // needs a branch here as well as a member and an enum value above.
                if (value == null)
                    this.payload = default;
                else if (value is PolicyMessages.EmailPolicyMessage valueAsEmailPolicy)
                    this.EmailPolicy = valueAsEmailPolicy;
                else if (value is PolicyMessages.RangeFloatPolicyMessage valueAsRangeFloatPolicy)
                    this.RangeFloatPolicy = valueAsRangeFloatPolicy;
                else if (value is PolicyMessages.RangeIntPolicyMessage valueAsRangeIntPolicy)
                    this.RangeIntPolicy = valueAsRangeIntPolicy;
                else if (value is PolicyMessages.RangeLongPolicyMessage valueAsRangeLongPolicy)
                    this.RangeLongPolicy = valueAsRangeLongPolicy;
                else if (value is PolicyMessages.TextPolicyMessage valueAsTextPolicyPolicy)
                    this.TextPolicyPolicy = valueAsTextPolicyPolicy;
                else if (value is PolicyMessages.UsernamePolicyMessage valueAsUsernamePolicy)
                    this.UsernamePolicy = valueAsUsernamePolicy;
                else if (value is PolicyMessages.PasswordPolicyMessage valueAsPasswordPolicy)
                    this.PasswordPolicy = valueAsPasswordPolicy;
                else if (value is PolicyMessages.ObjectPolicyMessage valueAsObjectPolicy)
                    this.ObjectPolicy = valueAsObjectPolicy;
                else if (value is PolicyMessages.AnythingGoesPolicyMessage valueAsAnythingGoesPolicy)
                    this.AnythingGoesPolicy = valueAsAnythingGoesPolicy;
                else
                    throw new ArgumentException($"Unsupported IPolicyMessage type {value.GetType()}", nameof(value));
            }
        }

        /// <summary>
        /// Reads the discriminator as the enum. For example, after Policy is set to a
        /// TextPolicyMessage the discriminator is 5, and this returns TextPolicyPolicy.
        /// </summary>
        [ProtoIgnore]
        public OneOf OneOfKind { get => (OneOf)this.payload.Discriminator; }
        #endregion
    }
}
