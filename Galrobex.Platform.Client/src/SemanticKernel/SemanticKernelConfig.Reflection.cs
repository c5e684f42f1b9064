/*
 * Plain records of what reflection finds on a tool plugin: the class, each method, each method
 * parameter and the return value. They are mutable structs with public fields, so assigning one or
 * reading it from a list yields a copy. Edits to that copy don't reach the stored value.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Galrobex.Platform.TypeSystem;

namespace Galrobex.Platform.SemanticKernel;

partial class SemanticKernelConfig
{
    public struct ToolPluginClassInfo
    {
        public string Name;
        public string Description;
        public string Tag;
        public string Tags;

        public Type PluginClassType;
        public PluginArtifact PluginArtifact;

        public IReadOnlyList<PluginMethodInfo> PluginMethods;
    }

    public struct ToolPluginMethodInfo
    {
        public string MethodName;
        public MethodInfo MethodInfo;
        public string Description;
        public IReadOnlyList<Attribute> Attributes;

        public IReadOnlyList<PluginMethodParameterInfo> Parameters;
        public string ReturnParameterType;
        public string ReturnParameterDescription;

        public bool IsStateful;
    }

    public struct ToolPluginMethodParameterInfo
    {
        /// <summary>
        /// Nullable back-reference to the owning method, so a parameter record may exist without
        /// one.
        /// </summary>
        public PluginMethodInfo? Method;

        public string Name;
        public string Description;
        public string DescriptionText;
        public string SemanticType;
        public string NativeType;
        /// <summary>
        /// TypeStructure pairs the spec string with its resolved ClrType, as
        /// CurrentAppDomainTypeResolver builds it.
        /// </summary>
        public TypeStructure TypeStructure;
        public bool IsNullable;
        public bool IsRequired;
        public Type ParameterType;
    }

    public struct ToolPluginMethodReturnParameterInfo
    {
        public PluginMethodInfo? Method;

        public string Description;
        public string NativeType;
        public TypeStructure TypeStructure;
        public bool IsNullable;
        public bool IsRequired;
        public Type ParameterType;
    }
}
