// Part of the System.Management.Automation stand-in: runs what a runspace is given. A command is, in this
// order, one of the built-in commands this project's scripts use (Import-Module, Set-Variable, Out-String,
// Invoke-Expression, Write-Output/echo, Select-Object, Get-Date, Get-ExecutionPolicy), a cmdlet class imported
// into the runspace (run in-process with its parameters bound; a module assembly below a folder of PSModulePath
// that has the cmdlet is imported on its first use), or a native executable (started as a process; each output
// line is one object, each error line one error record; not in a runspace on another computer). Anything else
// fails as an unknown command does.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management.Automation.Runspaces;
using System.Reflection;
using System.Text;

namespace System.Management.Automation
{
    /// <summary>
    /// Parses a script into statements and runs each statement's pipeline one element at a time,
    /// passing each element's output list to the next element as its input. A statement that
    /// assigns to a variable stores its result in the runspace's variables instead of returning it.
    /// Command arguments are evaluated first. They are then bound by name or by position, either to
    /// a built-in command's fixed parameter list or to a cmdlet's [Parameter] members.
    /// m_CurrentCommand holds the command last started, and the error records it adds are tagged
    /// with that name.
    /// </summary>
    internal sealed class ScriptRunner
    {
        /// <summary>
        /// The value of a parameter named alone (-Recursive).
        /// </summary>
        private static readonly object NoValue = new object();

        private readonly Runspace m_Runspace;
        private readonly PSDataStreams m_Streams;
        private string m_CurrentCommand = string.Empty;

        internal ScriptRunner(Runspace runspace, PSDataStreams streams)
        {
            m_Runspace = runspace;
            m_Streams = streams;
        }

        internal List<object> RunScript(string script) => RunStatements(ScriptParser.Parse(script));

        /// <summary>
        /// Runs each statement; one that fails leaves its error in the error stream and the next one runs.
        /// </summary>
        private List<object> RunStatements(List<Statement> statements)
        {
            List<object> output = new List<object>();
            foreach (Statement statement in statements)
            {
                try
                {
                    List<object> result = RunPipeline(statement.Pipeline);
                    if (statement.Variable != null)
                    {
                        SetVariable(statement.Variable, ToValue(result));
                    }
                    else
                    {
                        output.AddRange(result);
                    }
                }
                catch (RuntimeException ex)
                {
                    AddError(ex.ErrorRecord);
                }
                catch (Exception ex)
                {
                    AddError(new ErrorRecord(ex, ex.GetType().FullName + "," + m_CurrentCommand, ErrorCategory.NotSpecified, null));
                }
            }

            return output;
        }

        private void AddError(ErrorRecord errorRecord)
        {
            if (string.IsNullOrEmpty(errorRecord.CategoryInfo.Activity))
            {
                errorRecord.CategoryInfo.Activity = m_CurrentCommand;
            }

            m_Streams.Error.Add(errorRecord);
        }

        private List<object> RunPipeline(List<PipelineElement> pipeline)
        {
            List<object> input = null;
            foreach (PipelineElement element in pipeline)
            {
                if (element.Command == null)
                {
                    object value = Evaluate(element.Expression);
                    input = value is object[] values ? values.ToList() : value == null ? new List<object>() : new List<object> { value };
                    continue;
                }

                string name = ToText(Evaluate(element.Command));
                List<KeyValuePair<string, object>> arguments = element.Arguments
                    .Select(a => new KeyValuePair<string, object>(a.Name, a.Value == null ? NoValue : Evaluate(a.Value))).ToList();
                input = RunCommand(name, arguments, input);
            }

            return input ?? new List<object>();
        }

        internal List<object> RunCommand(string name, List<KeyValuePair<string, object>> arguments, List<object> input)
        {
            m_CurrentCommand = name;
            switch (name.ToLowerInvariant())
            {
                case "import-module":
                    ImportModule(ToText(BindBuiltin(name, arguments, "Name")[0]));
                    return new List<object>();
                case "set-variable":
                    object[] variable = BindBuiltin(name, arguments, "Name", "Value");
                    SetVariable(ToText(variable[0]), variable[1]);
                    return new List<object>();
                case "out-string":
                    StringBuilder text = new StringBuilder();
                    foreach (object obj in input ?? new List<object>())
                    {
                        text.AppendLine(Format(obj));
                    }

                    return new List<object> { text.ToString() };
                case "invoke-expression":
                    return RunScript(ToText(BindBuiltin(name, arguments, "Command")[0]));
                case "write-output":
                case "echo":
                    // Only the arguments are written and pipeline input is dropped, unlike
                    // Write-Output in PowerShell, which passes on the objects it receives from the
                    // pipeline.
                    return arguments.SelectMany(a => a.Value is object[] values ? values : new[] { a.Value }).ToList();
                case "select-object":
                    // Only -Property (taken as one text) and -ExpandProperty are known here.
                    // -First, -Last, -Unique and Select-Object's other parameters, which
                    // PowerShell accepts, fail as unknown names.
                    object[] select = BindBuiltin(name, arguments, "Property", "ExpandProperty");
                    return (input ?? new List<object>()).Select(o => select[1] != null ? Member(o, ToText(select[1])) : SelectProperties(o, ToText(select[0]))).ToList();
                case "get-date":
                    // Any argument, such as -Format, is ignored here, unlike Get-Date in
                    // PowerShell, which applies it.
                    return new List<object> { DateTime.Now };
                // The policy is returned as a string, where PowerShell's Get-ExecutionPolicy
                // returns a value of its ExecutionPolicy enumeration.
                case "get-executionpolicy":
                    // PowerShell off Windows reports no policy other than this one.
                    return new List<object> { "Unrestricted" };
            }

            if (m_Runspace.Cmdlets.TryGetValue(name, out Type cmdletType) || (ImportModuleOf(name) && m_Runspace.Cmdlets.TryGetValue(name, out cmdletType)))
            {
                return RunCmdlet(cmdletType, name, arguments, input);
            }

            string path = m_Runspace.ConnectionInfo == null ? FindExecutable(name) : null;
            if (path != null)
            {
                return RunNative(path, arguments, input);
            }

            throw new CommandNotFoundException(name);
        }

        private void ImportModule(string path)
        {
            // A module named without a path is the assembly <name>.dll beside the program.
            string byName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path + ".dll");
            if (!File.Exists(path) && File.Exists(byName))
            {
                path = byName;
            }

            if (!File.Exists(path))
            {
                throw new RuntimeException(string.Format("The specified module '{0}' was not loaded because no valid module file was found in any module directory.", path));
            }

            // Only a .NET assembly is loaded. A script module (.psm1) or a manifest (.psd1), which
            // PowerShell's Import-Module also takes, fails here when Assembly.LoadFrom reads it.
            foreach (Type type in Assembly.LoadFrom(Path.GetFullPath(path)).GetTypes())
            {
                CmdletAttribute attribute = type.GetCustomAttribute<CmdletAttribute>();
                if (attribute != null && typeof(Cmdlet).IsAssignableFrom(type) && !type.IsAbstract)
                {
                    m_Runspace.Cmdlets[attribute.VerbName + "-" + attribute.NounName] = type;
                }
            }
        }

        /// <summary>
        /// Module auto-loading: imports the first module assembly below the folders of PSModulePath that
        /// has a cmdlet of that name; false when there is none.
        /// </summary>
        private bool ImportModuleOf(string name)
        {
            foreach (string directory in (Environment.GetEnvironmentVariable("PSModulePath") ?? string.Empty).Split(Path.PathSeparator).Where(Directory.Exists))
            {
                foreach (string file in Directory.GetFiles(directory, "*.dll", SearchOption.AllDirectories))
                {
                    ImportModule(file);
                    if (m_Runspace.Cmdlets.ContainsKey(name))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private static object[] BindBuiltin(string command, List<KeyValuePair<string, object>> arguments, params string[] names)
        {
            object[] values = new object[names.Length];
            bool[] bound = new bool[names.Length];
            List<object> positional = new List<object>();
            for (int i = 0; i < arguments.Count; i++)
            {
                if (arguments[i].Key == null)
                {
                    positional.Add(arguments[i].Value);
                    continue;
                }

                int index = Array.FindIndex(names, n => string.Equals(n, arguments[i].Key, StringComparison.OrdinalIgnoreCase));
                if (index < 0)
                {
                    throw NamedParameterNotFound(command, arguments[i].Key);
                }

                object value = arguments[i].Value;
                if (value == NoValue && i + 1 < arguments.Count && arguments[i + 1].Key == null)
                {
                    value = arguments[++i].Value;
                }

                values[index] = value;
                bound[index] = true;
            }

            int next = 0;
            foreach (object value in positional)
            {
                while (next < names.Length && bound[next])
                {
                    next++;
                }

                if (next == names.Length)
                {
                    throw PositionalParameterNotFound(command, value);
                }

                values[next++] = value;
            }

            return values;
        }

        private List<object> RunCmdlet(Type type, string name, List<KeyValuePair<string, object>> arguments, List<object> input)
        {
            List<CmdletParameter> parameters = CmdletParameter.Of(type);
            Cmdlet cmdlet = (Cmdlet)Activator.CreateInstance(type);
            CommandContext context = new CommandContext { Streams = m_Streams, Runspace = m_Runspace, CommandName = name };
            cmdlet.Context = context;
            List<CmdletParameter> positional = parameters.Where(p => p.Position >= 0).OrderBy(p => p.Position).ToList();
            for (int i = 0; i < arguments.Count; i++)
            {
                if (arguments[i].Key == null)
                {
                    CmdletParameter next = positional.FirstOrDefault(p => !context.Invocation.BoundParameters.ContainsKey(p.Name));
                    if (next == null)
                    {
                        throw PositionalParameterNotFound(name, arguments[i].Value);
                    }

                    next.Bind(cmdlet, arguments[i].Value, name);
                    continue;
                }

                // -ErrorAction is accepted and its value dropped, unlike PowerShell, where it sets
                // how the cmdlet's non-terminating errors are handled. The other common
                // parameters, such as -Verbose or -ErrorVariable, are not known here and fail as
                // unknown names.
                if (string.Equals(arguments[i].Key, "ErrorAction", StringComparison.OrdinalIgnoreCase))
                {
                    // A common parameter: an error here always ends the command.
                    i += arguments[i].Value == NoValue && i + 1 < arguments.Count && arguments[i + 1].Key == null ? 1 : 0;
                    continue;
                }

                CmdletParameter parameter = parameters.FirstOrDefault(p => string.Equals(p.Name, arguments[i].Key, StringComparison.OrdinalIgnoreCase));
                if (parameter == null)
                {
                    throw NamedParameterNotFound(name, arguments[i].Key);
                }

                if (context.Invocation.BoundParameters.ContainsKey(parameter.Name))
                {
                    throw new ParameterBindingException(string.Format("Cannot bind parameter because parameter '{0}' is specified more than once. To provide multiple values to parameters that can accept multiple values, use the array syntax. For example, \"-parameter value1,value2,value3\".", parameter.Name), "ParameterAlreadyBound," + name);
                }

                object value = arguments[i].Value;
                if (value == NoValue)
                {
                    if (parameter.Type == typeof(SwitchParameter))
                    {
                        value = true;
                    }
                    else if (i + 1 < arguments.Count && arguments[i + 1].Key == null)
                    {
                        value = arguments[++i].Value;
                    }
                    else
                    {
                        throw new ParameterBindingException(string.Format("Missing an argument for parameter '{0}'. Specify a parameter of type '{1}' and try again.", parameter.Name, parameter.Type), "MissingArgument," + name);
                    }
                }

                parameter.Bind(cmdlet, value, name);
            }

            if (input == null)
            {
                ProcessRecord(cmdlet, parameters, name);
            }
            else
            {
                List<CmdletParameter> fromPipeline = parameters.Where(p => p.FromPipeline && !context.Invocation.BoundParameters.ContainsKey(p.Name)).ToList();
                foreach (object obj in input)
                {
                    object value = PSObject.Unwrap(obj);
                    CmdletParameter parameter = fromPipeline.FirstOrDefault(p => p.Type.IsInstanceOfType(value))
                        ?? fromPipeline.FirstOrDefault(p => p.TryConvert(value, out object converted));
                    if (parameter == null)
                    {
                        throw new ParameterBindingException("The input object cannot be bound to any parameters for the command either because the command does not take pipeline input or the input and its properties do not match any of the parameters that take pipeline input.", "InputObjectNotBound," + name);
                    }

                    parameter.Bind(cmdlet, value, name);
                    ProcessRecord(cmdlet, parameters, name);
                }
            }

            return context.Output;
        }

        private static void ProcessRecord(Cmdlet cmdlet, List<CmdletParameter> parameters, string name)
        {
            string[] missing = parameters.Where(p => p.Mandatory && !cmdlet.Context.Invocation.BoundParameters.ContainsKey(p.Name)).Select(p => p.Name).ToArray();
            if (missing.Length > 0)
            {
                throw new ParameterBindingException(string.Format("Cannot process command because of one or more missing mandatory parameters: {0}.", string.Join(" ", missing)), "MissingMandatoryParameter," + name);
            }

            cmdlet.DoProcessRecord();
        }

        private static ParameterBindingException NamedParameterNotFound(string command, string parameterName) =>
            new ParameterBindingException(string.Format("A parameter cannot be found that matches parameter name '{0}'.", parameterName), "NamedParameterNotFound," + command);

        private static ParameterBindingException PositionalParameterNotFound(string command, object value) =>
            new ParameterBindingException(string.Format("A positional parameter cannot be found that accepts argument '{0}'.", ToText(value)), "PositionalParameterNotFound," + command);

        /// <summary>
        /// A field or property of a cmdlet class marked [Parameter].
        /// </summary>
        private sealed class CmdletParameter
        {
            private MemberInfo m_Member;

            internal string Name => m_Member.Name;
            internal Type Type;
            internal bool Mandatory;
            internal bool FromPipeline;
            internal int Position;

            internal static List<CmdletParameter> Of(Type type)
            {
                List<CmdletParameter> parameters = new List<CmdletParameter>();
                foreach (MemberInfo member in type.GetMembers(BindingFlags.Public | BindingFlags.Instance).Where(m => m is FieldInfo || m is PropertyInfo))
                {
                    ParameterAttribute[] attributes = member.GetCustomAttributes<ParameterAttribute>().ToArray();
                    if (attributes.Length > 0)
                    {
                        parameters.Add(new CmdletParameter
                        {
                            m_Member = member,
                            Type = member is FieldInfo field ? field.FieldType : ((PropertyInfo)member).PropertyType,
                            Mandatory = attributes.Any(a => a.Mandatory),
                            FromPipeline = attributes.Any(a => a.ValueFromPipeline),
                            Position = attributes.Max(a => a.Position),
                        });
                    }
                }

                return parameters;
            }

            internal void Bind(Cmdlet cmdlet, object value, string command)
            {
                object converted;
                try
                {
                    converted = Convert(PSObject.Unwrap(value), Type);
                }
                catch (Exception ex)
                {
                    throw new ParameterBindingException(string.Format("Cannot bind parameter '{0}'. Cannot convert value \"{1}\" to type \"{2}\". Error: \"{3}\"", Name, ToText(value), Type, ex.Message), "CannotConvertArgumentNoMessage," + command, ex);
                }

                // No [AllowEmptyString] or other validation attribute is read, so an empty string
                // always fails a mandatory parameter here. In PowerShell, [AllowEmptyString()]
                // lets such a parameter accept one.
                if (Mandatory && converted is string text && text.Length == 0)
                {
                    throw new ParameterBindingException(string.Format("Cannot bind argument to parameter '{0}' because it is an empty string.", Name), "ParameterArgumentValidationErrorEmptyStringNotAllowed," + command);
                }

                if (m_Member is FieldInfo field)
                {
                    field.SetValue(cmdlet, converted);
                }
                else
                {
                    ((PropertyInfo)m_Member).SetValue(cmdlet, converted);
                }

                cmdlet.Context.Invocation.BoundParameters[Name] = converted;
            }

            internal bool TryConvert(object value, out object converted)
            {
                try
                {
                    converted = Convert(value, Type);
                    return true;
                }
                catch (Exception)
                {
                    converted = null;
                    return false;
                }
            }

            private static object Convert(object value, Type type)
            {
                if (value == null || type.IsInstanceOfType(value))
                {
                    return value;
                }

                if (type == typeof(SwitchParameter))
                {
                    return (SwitchParameter)(bool)Convert(value, typeof(bool));
                }

                if (type.IsEnum)
                {
                    return value is string name ? Enum.Parse(type, name, true) : Enum.ToObject(type, value);
                }

                TypeConverter converter = TypeDescriptor.GetConverter(type);
                if (value is string text && converter.CanConvertFrom(typeof(string)))
                {
                    return converter.ConvertFromInvariantString(text);
                }

                return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// A member of an object, or of each object of a collection (their values as one array).
        /// </summary>
        private static object Member(object obj, string member)
        {
            if (!(obj is PSObject bag && bag.IsPropertyBag))
            {
                obj = PSObject.Unwrap(obj);
                if (obj is IEnumerable items && !(obj is string))
                {
                    object[] values = items.Cast<object>().Select(i => Member(i, member)).Where(v => v != null).ToArray();
                    return values.Length == 0 ? null : values.Length == 1 ? values[0] : values;
                }
            }

            return obj == null ? null : PSObject.AsPSObject(obj).Properties[member]?.Value;
        }

        /// <summary>
        /// Select-Object's property list: names and calculated properties (@{Name="X"; Expression = {$_.A.B}}).
        /// </summary>
        private static PSObject SelectProperties(object obj, string list)
        {
            Dictionary<string, object> selected = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            int depth = 0;
            int start = 0;
            for (int i = 0; i <= list.Length; i++)
            {
                if (i < list.Length && (list[i] != ',' || depth > 0))
                {
                    depth += list[i] == '{' ? 1 : list[i] == '}' ? -1 : 0;
                    continue;
                }

                string item = list.Substring(start, i - start).Trim();
                start = i + 1;
                System.Text.RegularExpressions.Match calculated = System.Text.RegularExpressions.Regex.Match(item, @"^@\{\s*Name\s*=\s*[""']([^""']*)[""']\s*;\s*Expression\s*=\s*\{\s*\$_\.([\w.]+)\s*\}\s*\}$");
                if (calculated.Success)
                {
                    selected[calculated.Groups[1].Value] = calculated.Groups[2].Value.Split('.').Aggregate(obj, Member);
                }
                else if (item.Length > 0)
                {
                    selected[item] = Member(obj, item);
                }
            }

            return new PSObject(selected, PSObject.Unwrap(obj)?.ToString());
        }

        private static string FindExecutable(string name)
        {
            if (name.IndexOfAny(new[] { '/', '\\' }) >= 0)
            {
                return File.Exists(name) ? Path.GetFullPath(name) : null;
            }

            // The name is tried only as written in each PATH folder. PowerShell on Windows also
            // tries the extensions listed in PATHEXT, so a name given without .exe is found there
            // but not here.
            foreach (string directory in (Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(Path.PathSeparator))
            {
                string path = Path.Combine(directory, name);
                if (directory.Length > 0 && File.Exists(path))
                {
                    return path;
                }
            }

            return null;
        }

        private List<object> RunNative(string path, List<KeyValuePair<string, object>> arguments, List<object> input)
        {
            IEnumerable<string> texts = arguments.Select(a => a.Key == null ? ToText(a.Value) : "-" + a.Key + (a.Value == NoValue ? string.Empty : ":" + ToText(a.Value)));
            ProcessStartInfo startInfo = new ProcessStartInfo(path, string.Join(" ", texts.Select(QuoteArgument)))
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };

            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(startInfo))
            {
                var errorText = process.StandardError.ReadToEndAsync();
                try
                {
                    foreach (object obj in input ?? new List<object>())
                    {
                        process.StandardInput.WriteLine(ToText(obj));
                    }

                    process.StandardInput.Close();
                }
                catch (IOException)
                {
                    // The command ended without reading its input.
                }

                List<object> output = new List<object>();
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null)
                {
                    output.Add(line);
                }

                // The exit code is not stored in $LASTEXITCODE, and a nonzero code raises nothing,
                // while PowerShell sets that variable after every native command.
                process.WaitForExit();
                foreach (string errorLine in errorText.Result.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0))
                {
                    AddError(new RemoteException(errorLine).ErrorRecord);
                }

                return output;
            }
        }

        private static string QuoteArgument(string argument)
        {
            if (argument.Length > 0 && !argument.Any(c => char.IsWhiteSpace(c) || c == '"'))
            {
                return argument;
            }

            return "\"" + argument.Replace("\"", "\\\"") + "\"";
        }

        private object Evaluate(ScriptValue value)
        {
            object result = EvaluateSimple(value);
            foreach (string member in value.Members)
            {
                result = result == null ? null : PSObject.AsPSObject(result).Properties[member]?.Value;
            }

            return result;
        }

        private object EvaluateSimple(ScriptValue value)
        {
            switch (value.Kind)
            {
                case ScriptValueKind.Literal:
                    return value.Text;
                case ScriptValueKind.Expandable:
                    return Expand(value.Text);
                case ScriptValueKind.Variable:
                    return GetVariable(value.Text);
                default:
                    return ToValue(RunStatements(value.Statements));
            }
        }

        /// <summary>
        /// The text of a double-quoted string with its escapes, variables and subexpressions replaced.
        /// </summary>
        private string Expand(string text)
        {
            StringBuilder result = new StringBuilder();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (c == '`' && i + 1 < text.Length)
                {
                    char escaped = text[i + 1];
                    // Only `n, `r, `t and `0 are translated here. Any other escaped character is
                    // kept as itself, so `a, `b, `f and `v give a plain letter where PowerShell
                    // gives a control character.
                    result.Append(escaped == 'n' ? '\n' : escaped == 'r' ? '\r' : escaped == 't' ? '\t' : escaped == '0' ? '\0' : escaped);
                    i += 2;
                }
                else if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
                {
                    result.Append('"');
                    i += 2;
                }
                else if (c == '$' && i + 1 < text.Length && text[i + 1] == '(')
                {
                    int depth = 0;
                    int end = i + 1;
                    for (; end < text.Length; end++)
                    {
                        depth += text[end] == '(' ? 1 : text[end] == ')' ? -1 : 0;
                        if (depth == 0)
                        {
                            break;
                        }
                    }

                    result.Append(ToText(ToValue(RunScript(text.Substring(i + 2, Math.Max(0, end - i - 2))))));
                    i = end + 1;
                }
                else if (c == '$' && i + 1 < text.Length && ScriptParser.IsVariableNameChar(text[i + 1]))
                {
                    int end = i + 1;
                    while (end < text.Length && ScriptParser.IsVariableNameChar(text[end]))
                    {
                        end++;
                    }

                    result.Append(ToText(GetVariable(text.Substring(i + 1, end - i - 1))));
                    i = end;
                }
                else
                {
                    result.Append(c);
                    i++;
                }
            }

            return result.ToString();
        }

        private object GetVariable(string name)
        {
            if (name.StartsWith("env:", StringComparison.OrdinalIgnoreCase))
            {
                return Environment.GetEnvironmentVariable(name.Substring(4));
            }

            switch (name.ToLowerInvariant())
            {
                case "true":
                    return true;
                case "false":
                    return false;
                case "null":
                    return null;
            }

            return m_Runspace.Variables.TryGetValue(name, out object value) ? value : null;
        }

        private void SetVariable(string name, object value)
        {
            if (name.StartsWith("env:", StringComparison.OrdinalIgnoreCase))
            {
                Environment.SetEnvironmentVariable(name.Substring(4), ToText(value));
            }
            else
            {
                m_Runspace.Variables[name] = value;
            }
        }

        /// <summary>
        /// A pipeline's output as one value: nothing, the one object, or an array.
        /// </summary>
        private static object ToValue(List<object> output) => output.Count == 0 ? null : output.Count == 1 ? output[0] : output.ToArray();

        private static string ToText(object value)
        {
            value = PSObject.Unwrap(value);
            if (value is object[] values)
            {
                return string.Join(" ", values.Select(ToText));
            }

            return System.Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
        }

        /// <summary>
        /// An object as Out-String shows it: a simple value as its text, any other object as a list of its
        /// properties ("Name : value").
        /// </summary>
        private static string Format(object obj)
        {
            obj = PSObject.Unwrap(obj);
            if (obj == null || obj is IConvertible || obj is IFormattable)
            {
                return ToText(obj);
            }

            // Every object that has properties is shown as a list. PowerShell's Out-String chooses
            // a table or a list from its formatting data, so the layout of the text can differ.
            List<PSPropertyInfo> properties = new PSObject(obj).Properties.ToList();
            if (properties.Count == 0)
            {
                return obj.ToString();
            }

            int width = properties.Max(p => p.Name.Length);
            StringBuilder text = new StringBuilder();
            foreach (PSPropertyInfo property in properties)
            {
                object value = property.Value;
                string shown = value is IEnumerable items && !(value is string) ? "{" + string.Join(", ", items.Cast<object>().Select(ToText)) + "}" : ToText(value);
                text.AppendLine(property.Name.PadRight(width) + " : " + shown);
            }

            return text.ToString();
        }
    }
}
