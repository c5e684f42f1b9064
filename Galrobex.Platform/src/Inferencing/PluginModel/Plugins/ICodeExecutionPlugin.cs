/*
 * Tool contract that lets an assistant run C# code in a sandbox and get the result back.
 * GenerateSchema takes the tool name from PluginName, and the SchemaMethod description is the text
 * the model reads when deciding how to write and submit code, so edits to that text change model
 * behaviour rather than program logic.
 */
using Calcium.InversionOfControl;
using Galrobex.Inferencing.PluginModel.Plugins.CodeExecution;
using Galrobex.Inferencing.SchemaGeneration;
using PromptAttribute = Galrobex.Inferencing.SchemaGeneration.PromptAttribute;

namespace Galrobex.Inferencing.PluginModel.Plugins
{
    /// <summary>
    /// Singleton = true makes Calcium hand out one shared CodeExecutionPlugin for every resolve, so
    /// any state that class keeps spans all calls.
    /// </summary>
    [GenerateSchema(Name = PluginName)]
    [DefaultType(typeof(CodeExecutionPlugin),Singleton = true)]
    public interface ICodeExecutionPlugin : IPlugin
    {
        /// <summary>
        /// Feeds GenerateSchema, so changing it renames the tool as the model sees it.
        /// </summary>
        public const string PluginName = "CodeExecution";
        
        /// <summary>
        /// The description is a verbatim string, so each doubled quote reaches the model as a
        /// single quote and the embedded C# examples keep their line breaks. Both examples follow
        /// the contract the text states: an EntryPoint class in the AssistantCode namespace with
        /// public async Task&lt;object?&gt; RunAsync(), so prose and examples must change together.
        /// The text calls the tool 'executeCode' and sends emails to the Notifier plugin, so
        /// renaming either leaves those references stale. The limits on async file I/O, dynamic and
        /// third-party libraries are stated only as guidance to the model.
        /// </summary>
        [SchemaMethod(Description = @"Run some C# code and receive the result. 
This API allows the assistant to execute C# code.
This allows the assistant to complete tasks that require calculations and storing and retrieving data from files.
The environment uses WebAssembly (Wasm) and runs with specific limitations, particularly around I/O operations and threading support.
Code must be presented as a C# class file, using .NET 7, resembling the following (without the \`\`\`cs enclosing):
```cs
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace AssistantCode
{
    public class EntryPoint
    {
        public async Task<object?> RunAsync()
        {
            var added = Add(2, 2);

            return added;
        }

        int Add(int n1, int n2)
        {
            return n1 + n2;
        }
    }
}
```
The execution environment requires an `EntryPoint` class in the `AssistantCode` namespace.
The `EntryPoint` class must declare a method with the signature `public async Task<object?> RunAsync()`,
as previously demonstrated.
This enables the assistant to specify the entry point for code execution.

The `RunAsync` method is called by the code execution environment.
The code is executed in a sandboxed environment.
The assistant is able to use of any APIs from the FCL apart from those require network access.
The assistant can make use of the .NET IO file system APIs to record information on behalf of the user.
The user has access to the files created by the assistant.
The assistant is encouraged to be creative in thinking up ways to use the 'executeCode' endpoint
to service the wishes of the user. The assistant should not perform tasks that may have a malicious intent however.

**Note:** An execution error means the code compiled successfully. Compilation errors are reported separately and must be fixed before execution.

Here is another example written by the assistant to write some text to a file:

```cs
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace AssistantCode
{
    public class EntryPoint
    {
        public async Task<object?> RunAsync()
        {
            // The assistant writes logic to assist the user.

            File.WriteAllText(""ProcessingResult1.txt"", ""This might be some text that has been processed by the assistant."");

            return null;
        }
    }
}
```

**Key Points:**
- The environment supports .NET 7 and most FCL APIs.
- `async`/`await` is supported, but avoid asynchronous file I/O (e.g., `File.WriteAllTextAsync`). Use synchronous methods (`File.WriteAllText`, `File.ReadAllText`) instead.
- The assistant can use .NET I/O APIs to record data for the user, who has access to the created files.
- During compilation the assistant will receive back compilation errors if any exist. In which case the assistant should attempt to adjust the code to allow compilation.
- If code execution results in a MissingMethodException, the code should be adjusted to use non-async APIs.
- The assistant must not use this plugin to send notifications. **The Notifier plugin should be used for emails and notifications.**
- The assistant may only use FCL types, and must not use third-party libraries such as CsvHelper. The assistant may only use libraries that have been explicitly allowed.
- The assistant must not use `dynamic`! Execution will fail if `dynamic` is used."
)]
        
        Task<ExecuteCodeResponse> ExecuteCode(
            ExecuteCodeRequest request, PluginContext pluginContext);
    }
}
