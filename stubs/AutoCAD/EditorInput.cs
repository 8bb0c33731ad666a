// Stand-in for AutoCAD's .NET API, namespace Autodesk.AutoCAD.EditorInput: the command line is the
// console. Prompts print their message and read the answer from standard input; the word *Cancel*
// (or the end of input) is the Esc key.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus
    {
        OK,
        None,
        Cancel,
        Error
    }

    public sealed class Editor
    {
        internal const string Cancel = "*Cancel*";
        private readonly Document _document;

        /// <summary>
        /// The current UCS, as the matrix from UCS to world coordinates.
        /// </summary>
        public Matrix3d CurrentUserCoordinateSystem { get; set; } = Matrix3d.Identity;

        internal Editor(Document document)
        {
            _document = document;
        }

        /// <summary>
        /// Reads one answer; when the input is a file or a pipe the answer is echoed, so the output
        /// reads like a session at the keyboard. Null at the end of input.
        /// </summary>
        internal static string ReadAnswer()
        {
            var line = Console.ReadLine();
            if (line != null && Console.IsInputRedirected)
                Console.WriteLine(line);
            return line;
        }

        private static bool IsCancel(string answer)
        {
            return answer == null || answer.Trim() == Cancel;
        }

        public void WriteMessage(string message)
        {
            Console.Write(message);
        }

        public void WriteMessage(string format, params object[] args)
        {
            Console.Write(format, args);
        }

        /// <summary>
        /// Prints each token as the command line would receive it. The token "\" pauses for the
        /// user, who types the answer; *Cancel* there throws UserBreak.
        /// </summary>
        public CommandResult CommandAsync(params object[] parameter)
        {
            foreach (var token in parameter)
            {
                if ((token as string) == "\\")
                {
                    Console.Write("\n\\ ");
                    if (IsCancel(ReadAnswer()))
                        throw new Runtime.Exception(ErrorStatus.UserBreak);
                }
                else
                    Console.Write("\n" + token);
            }
            return new CommandResult();
        }

        /// <summary>
        /// Keywords match without case, by a unique beginning; Enter gives the default keyword.
        /// </summary>
        public PromptResult GetKeywords(PromptKeywordOptions options)
        {
            var keywords = options.Keywords;
            var message = options.Message;
            if (!message.Contains("[") && keywords.Names.Count > 0)
                message = message.TrimEnd(' ', ':') + " [" + string.Join("/", keywords.Names) + "]" +
                          (keywords.Default != null ? " <" + keywords.Default + ">" : "") + ": ";
            while (true)
            {
                Console.Write(message);
                var answer = ReadAnswer();
                if (IsCancel(answer))
                    return new PromptResult(PromptStatus.Cancel, null);
                answer = answer.Trim();
                if (answer.Length == 0)
                {
                    if (keywords.Default != null)
                        return new PromptResult(PromptStatus.OK, keywords.Default);
                    if (options.AllowNone)
                        return new PromptResult(PromptStatus.None, "");
                    continue;
                }
                var matches = keywords.Names.Where(name => name.StartsWith(answer, StringComparison.OrdinalIgnoreCase)).ToList();
                var exact = matches.FirstOrDefault(name => name.Equals(answer, StringComparison.OrdinalIgnoreCase));
                if (exact != null || matches.Count == 1)
                    return new PromptResult(PromptStatus.OK, exact ?? matches[0]);
                Console.Write("\nInvalid option keyword.");
            }
        }

        /// <summary>
        /// The answer is a point "x,y,z" in the current UCS (z may be left out). Enter gives None,
        /// which ends a point list; any other text asks again.
        /// </summary>
        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            while (true)
            {
                Console.Write(options.Message);
                var answer = ReadAnswer();
                if (IsCancel(answer))
                    return new PromptPointResult(PromptStatus.Cancel, new Point3d());
                Point3d point;
                if (answer.Trim().Length == 0 && options.AllowNone)
                    return new PromptPointResult(PromptStatus.None, new Point3d());
                if (Point3d.TryParse(answer, out point))
                    return new PromptPointResult(PromptStatus.OK, point);
                Console.Write("\nPoint or option keyword required.");
            }
        }

        /// <summary>
        /// The stand-in draws nothing, so it only says what AutoCAD says.
        /// </summary>
        public void Regen()
        {
            Console.Write("\nRegenerating model.");
        }

        private IEnumerable<Entity> ModelSpaceEntities
        {
            get { return _document.Database.ModelSpace.Entities.Select(id => (Entity)_document.Database.Get(id)); }
        }

        private static PromptSelectionResult Selection(IList<Entity> entities)
        {
            return entities.Count == 0
                ? new PromptSelectionResult(PromptStatus.Error, null)
                : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(entities.Select(entity => new SelectedObject(entity.ObjectId)).ToList()));
        }

        /// <summary>
        /// The newest entity in model space; Error with no value in an empty drawing.
        /// </summary>
        public PromptSelectionResult SelectLast()
        {
            return Selection(ModelSpaceEntities.Reverse().Take(1).ToList());
        }

        /// <summary>
        /// Every entity in model space that meets all conditions of the filter; Error with no value
        /// when none does.
        /// </summary>
        public PromptSelectionResult SelectAll(SelectionFilter filter)
        {
            return Selection(ModelSpaceEntities.Where(filter.Matches).ToList());
        }

        /// <summary>
        /// The answer is the entity's handle in hexadecimal, as the drawing file gives it, and
        /// optionally the picked point after a space ("2A 100,0,500"). Without one a block is
        /// picked at its insertion point, anything else at the origin.
        /// </summary>
        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            while (true)
            {
                Console.Write(options.Message);
                var answer = ReadAnswer();
                if (IsCancel(answer))
                    return new PromptEntityResult(PromptStatus.Cancel, ObjectId.Null, new Point3d());
                answer = answer.Trim();
                if (answer.Length == 0)
                    return new PromptEntityResult(PromptStatus.None, ObjectId.Null, new Point3d());
                var parts = answer.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                long handle;
                DBObject found;
                var picked = new Point3d();
                if (!long.TryParse(parts[0], System.Globalization.NumberStyles.HexNumber, null, out handle) ||
                    !_document.Database.Objects.TryGetValue(handle, out found) || !(found is Entity) ||
                    (parts.Length > 1 && !Point3d.TryParse(parts[1], out picked)))
                {
                    Console.Write("\nNo object found.");
                    continue;
                }
                if (!options.Allows(found.GetType()))
                {
                    Console.Write(options.RejectMessage);
                    continue;
                }
                if (parts.Length == 1 && found is BlockReference)
                    picked = ((BlockReference)found).Position;
                return new PromptEntityResult(PromptStatus.OK, found.ObjectId, picked);
            }
        }

        /// <summary>
        /// The commands run to the end at once, so awaiting the result never waits.
        /// </summary>
        public sealed class CommandResult : INotifyCompletion
        {
            public CommandResult GetAwaiter()
            {
                return this;
            }

            public bool IsCompleted
            {
                get { return true; }
            }

            public void GetResult()
            {
            }

            public void OnCompleted(Action continuation)
            {
                continuation();
            }
        }
    }

    public sealed class KeywordCollection
    {
        internal readonly List<string> Names = new List<string>();

        public string Default { get; set; }

        public void Add(string globalName)
        {
            Names.Add(globalName);
        }
    }

    public class PromptKeywordOptions
    {
        public PromptKeywordOptions(string message)
        {
            Message = message;
        }

        /// <summary>
        /// The keywords are the space-separated global names.
        /// </summary>
        public PromptKeywordOptions(string messageAndKeywords, string globalKeywords) : this(messageAndKeywords)
        {
            foreach (var name in globalKeywords.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                Keywords.Add(name);
        }

        internal string Message { get; }
        public bool AllowNone { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
    }

    public class PromptResult
    {
        internal PromptResult(PromptStatus status, string stringResult)
        {
            Status = status;
            StringResult = stringResult;
        }

        public PromptStatus Status { get; }
        public string StringResult { get; }
    }

    public sealed class SelectedObject
    {
        internal SelectedObject(ObjectId objectId)
        {
            ObjectId = objectId;
        }

        public ObjectId ObjectId { get; }
    }

    public sealed class SelectionSet
    {
        private readonly IList<SelectedObject> _items;

        internal SelectionSet(IList<SelectedObject> items)
        {
            _items = items;
        }

        public SelectedObject this[int index]
        {
            get { return _items[index]; }
        }

        public int Count
        {
            get { return _items.Count; }
        }
    }

    public sealed class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value)
        {
            Status = status;
            Value = value;
        }

        public PromptStatus Status { get; }
        public SelectionSet Value { get; }
    }

    public sealed class PromptPointOptions
    {
        public PromptPointOptions(string message)
        {
            Message = message;
        }

        internal string Message { get; }
        public bool AllowNone { get; set; }
    }

    public sealed class PromptPointResult
    {
        internal PromptPointResult(PromptStatus status, Point3d value)
        {
            Status = status;
            Value = value;
        }

        public PromptStatus Status { get; }
        public Point3d Value { get; }
    }

    public sealed class PromptEntityOptions
    {
        private readonly List<KeyValuePair<Type, bool>> _allowed = new List<KeyValuePair<Type, bool>>();

        public PromptEntityOptions(string message)
        {
            Message = message;
        }

        internal string Message { get; }
        internal string RejectMessage { get; private set; }

        public void SetRejectMessage(string message)
        {
            RejectMessage = message;
        }

        /// <summary>
        /// With exactMatch false, classes derived from the type are allowed too.
        /// </summary>
        public void AddAllowedClass(Type type, bool exactMatch)
        {
            _allowed.Add(new KeyValuePair<Type, bool>(type, exactMatch));
        }

        internal bool Allows(Type type)
        {
            return _allowed.Count == 0 || _allowed.Any(pair => pair.Value ? pair.Key == type : pair.Key.IsAssignableFrom(type));
        }
    }

    public sealed class PromptEntityResult
    {
        internal PromptEntityResult(PromptStatus status, ObjectId objectId, Point3d pickedPoint)
        {
            Status = status;
            ObjectId = objectId;
            PickedPoint = pickedPoint;
        }

        public PromptStatus Status { get; }
        public ObjectId ObjectId { get; }
        public Point3d PickedPoint { get; }
    }

    /// <summary>
    /// Code 0 matches the entity's DXF name and code 1001 an application name in its XData. String
    /// values are wildcard patterns (* and ?, alternatives after commas) compared without case.
    /// </summary>
    public sealed class SelectionFilter
    {
        private readonly TypedValue[] _filter;

        public SelectionFilter(TypedValue[] filter)
        {
            _filter = filter;
        }

        private static bool Like(string value, object pattern)
        {
            var alternatives = Convert.ToString(pattern).Split(',')
                .Select(part => Regex.Escape(part.Trim()).Replace(@"\*", ".*").Replace(@"\?", "."));
            return value != null && Regex.IsMatch(value, "^(" + string.Join("|", alternatives) + ")$", RegexOptions.IgnoreCase);
        }

        internal bool Matches(Entity entity)
        {
            foreach (var condition in _filter)
            {
                switch (condition.TypeCode)
                {
                    case 0:
                        if (!Like(entity.DxfName, condition.Value))
                            return false;
                        break;
                    case (int)DxfCode.ExtendedDataRegAppName:
                        if (entity.XData == null || !entity.XData.Values.Any(value =>
                                value.TypeCode == (int)DxfCode.ExtendedDataRegAppName && Like((string)value.Value, condition.Value)))
                            return false;
                        break;
                }
            }
            return true;
        }
    }
}
