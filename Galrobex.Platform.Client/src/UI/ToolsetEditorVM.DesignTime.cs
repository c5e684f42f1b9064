/*
 * Builds the sample ToolsetVM shown in the designer. It has fresh GUIDs for the external ID and
 * both access keys, plus two named sample tools. The message is wrapped in a ToolsetMemento and
 * marked Saved.
 */
using System;
using System.Collections.Generic;
using Galrobex.Platform.Tooling.CollectionMessages;

namespace Galrobex.Platform.UI;

public partial class ToolsetEditorVM
{
    internal static class DesignTime
    {
        internal static ToolsetVM GetToolsetVMForDesignTime()
        {
            // Every GUID is generated anew on each call, so no preview relies on fixed
            // identifiers.
            var model = new ToolsetMessage
            {
                ToolsetExternalId = Guid.NewGuid(),
                AccessKey1 = Guid.NewGuid(),
                AccessKey2 = Guid.NewGuid(),
                Tools = new List<ToolMessage>
                {
                    new()
                    {
                        ToolPublicId = Guid.NewGuid(),
                        ToolName = "Sample Tool 1"
                    },
                    new()
                    {
                        ToolPublicId = Guid.NewGuid(),
                        ToolName = "Sample Tool 2"
                    }
                }
            };

            var vm = new ToolsetVM(new ToolsetMemento(model))
            {
                Saved = true,
            };

            return vm;
        }
    }
}
