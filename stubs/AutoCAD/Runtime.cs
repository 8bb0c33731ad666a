// Stand-in for AutoCAD's .NET API, namespace Autodesk.AutoCAD.Runtime: the command attributes, the
// plug-in start interface and AutoCAD's exception, as the plug-in and the console host use them.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [Flags]
    public enum CommandFlags
    {
        Modal = 0,
        UsePickSet = 1,
        NoHistory = 2
    }

    /// <summary>
    /// Marks a public static method as a command; the host finds it by its global name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string groupName, string globalName, CommandFlags flags)
        {
            GroupName = groupName;
            GlobalName = globalName;
            Flags = flags;
        }

        public string GroupName { get; }
        public string GlobalName { get; }
        public CommandFlags Flags { get; }
    }

    /// <summary>
    /// Names a class that holds commands. When an assembly names any, the host looks only there.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class CommandClassAttribute : Attribute
    {
        public CommandClassAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; }
    }

    /// <summary>
    /// Names the class whose Initialize the host runs when it loads the assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ExtensionApplicationAttribute : Attribute
    {
        public ExtensionApplicationAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; }
    }

    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    public enum ErrorStatus
    {
        OK = 0,
        KeyNotFound,
        NullObjectId,
        NoActiveTransactions,
        RegisteredApplicationIdNotFound,
        InvalidInput,
        UserBreak
    }

    /// <summary>
    /// The message is the status name with AutoCAD's "e" prefix, such as eKeyNotFound.
    /// </summary>
    public class Exception : System.Exception
    {
        public Exception(ErrorStatus errorStatus) : base("e" + errorStatus)
        {
            ErrorStatus = errorStatus;
        }

        public ErrorStatus ErrorStatus { get; }
    }
}
