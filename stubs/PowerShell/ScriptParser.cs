// Part of the System.Management.Automation stand-in: reads the script language a runspace runs. It knows what
// this project's scripts and command lines are written in: statements parted by ';' or new lines, pipelines
// ('|'), commands with -Parameter[:value] and arguments, the call operator '&', quoted strings ('...' as is,
// "..." with `-escapes, $variables and $(...) expanded), $variables and $env:NAME, assignments ($x = ...),
// (...) and $(...), reading a property ($item.ItemId), and # comments.
using System.Collections.Generic;
using System.Text;

namespace System.Management.Automation
{
    internal sealed class Statement
    {
        internal string Variable;
        internal readonly List<PipelineElement> Pipeline = new List<PipelineElement>();
    }

    internal sealed class PipelineElement
    {
        /// <summary>
        /// The command's name, or null where the element is an expression.
        /// </summary>
        internal ScriptValue Command;
        internal ScriptValue Expression;
        internal readonly List<ScriptArgument> Arguments = new List<ScriptArgument>();
    }

    internal sealed class ScriptArgument
    {
        /// <summary>
        /// The parameter's name without its '-', or null for a positional argument.
        /// </summary>
        internal string Name;
        /// <summary>
        /// The argument's value, or null for a parameter named alone.
        /// </summary>
        internal ScriptValue Value;
    }

    internal enum ScriptValueKind
    {
        Literal,
        Expandable,
        Variable,
        SubExpression,
    }

    internal sealed class ScriptValue
    {
        internal ScriptValueKind Kind;
        internal string Text;
        internal List<Statement> Statements;
        /// <summary>
        /// The properties read from the value in turn ($item.ItemId).
        /// </summary>
        internal readonly List<string> Members = new List<string>();
    }

    internal sealed class ScriptParser
    {
        private readonly string m_Text;
        private int m_Pos;

        private ScriptParser(string text)
        {
            m_Text = text ?? string.Empty;
        }

        internal static List<Statement> Parse(string text) => new ScriptParser(text).ParseStatements(false);

        private char Peek(int offset = 0) => m_Pos + offset < m_Text.Length ? m_Text[m_Pos + offset] : '\0';

        private void SkipSpace(bool newLines)
        {
            while (m_Pos < m_Text.Length)
            {
                char c = m_Text[m_Pos];
                if (c == '#')
                {
                    while (m_Pos < m_Text.Length && m_Text[m_Pos] != '\n')
                    {
                        m_Pos++;
                    }
                }
                else if (c == ' ' || c == '\t' || c == '\r' || (newLines && (c == '\n' || c == ';')))
                {
                    m_Pos++;
                }
                else
                {
                    return;
                }
            }
        }

        private List<Statement> ParseStatements(bool inParentheses)
        {
            List<Statement> statements = new List<Statement>();
            while (true)
            {
                SkipSpace(true);
                if (m_Pos >= m_Text.Length)
                {
                    if (inParentheses)
                    {
                        throw new ParseException("Missing closing ')' in expression.");
                    }

                    return statements;
                }

                if (Peek() == ')')
                {
                    if (!inParentheses)
                    {
                        throw new ParseException("Unexpected token ')' in expression or statement.");
                    }

                    m_Pos++;
                    return statements;
                }

                statements.Add(ParseStatement());
            }
        }

        private Statement ParseStatement()
        {
            Statement statement = new Statement();
            int start = m_Pos;
            if (Peek() == '$' && Peek(1) != '(')
            {
                string name = ReadVariableName();
                SkipSpace(false);
                if (Peek() == '=')
                {
                    m_Pos++;
                    statement.Variable = name;
                }
                else
                {
                    m_Pos = start;
                }
            }

            while (true)
            {
                statement.Pipeline.Add(ParseElement(statement.Pipeline.Count == 0));
                SkipSpace(false);
                if (Peek() != '|')
                {
                    return statement;
                }

                m_Pos++;
                SkipSpace(true);
            }
        }

        private PipelineElement ParseElement(bool first)
        {
            SkipSpace(false);
            PipelineElement element = new PipelineElement();
            char c = Peek();
            if (c == '&')
            {
                m_Pos++;
                SkipSpace(false);
                element.Command = ParseValue();
            }
            else if (char.IsLetter(c) || c == '.' || c == '/' || c == '\\' || c == '_')
            {
                element.Command = new ScriptValue { Kind = ScriptValueKind.Literal, Text = ReadBareword(false) };
            }
            else if (first)
            {
                // An expression ends after one value. An operator such as -eq or + that follows is
                // not joined to it but starts a new statement, unlike real PowerShell, which
                // evaluates the operator.
                element.Expression = ParseValue();
                return element;
            }
            else
            {
                throw new ParseException("Expressions are only allowed as the first element of a pipeline.");
            }

            while (true)
            {
                SkipSpace(false);
                c = Peek();
                if (c == '\0' || c == '\n' || c == ';' || c == '|' || c == ')')
                {
                    return element;
                }

                if (c == '-' && (char.IsLetter(Peek(1)) || Peek(1) == '-'))
                {
                    ScriptArgument argument = new ScriptArgument { Name = ReadBareword(true).Substring(1) };
                    if (Peek() == ':')
                    {
                        m_Pos++;
                        argument.Value = ParseValue();
                    }

                    element.Arguments.Add(argument);
                }
                else
                {
                    // A backtick at the end of a line is read here as a one-character argument,
                    // not as a line continuation as in real PowerShell, so the command ends at the
                    // new line.
                    element.Arguments.Add(new ScriptArgument { Value = ParseValue() });
                }
            }
        }

        private ScriptValue ParseValue()
        {
            ScriptValue value = ParseSimpleValue();
            if (value.Kind == ScriptValueKind.Variable || value.Kind == ScriptValueKind.SubExpression)
            {
                while (Peek() == '.' && char.IsLetter(Peek(1)))
                {
                    int start = ++m_Pos;
                    while (char.IsLetterOrDigit(Peek()) || Peek() == '_')
                    {
                        m_Pos++;
                    }

                    value.Members.Add(m_Text.Substring(start, m_Pos - start));
                }
            }

            // A '(' straight after a member is not a method call here: it is left to the caller
            // and becomes a separate value, either a new statement or a positional argument.
            return value;
        }

        private ScriptValue ParseSimpleValue()
        {
            switch (Peek())
            {
                case '\'':
                    return new ScriptValue { Kind = ScriptValueKind.Literal, Text = ReadSingleQuoted() };
                case '"':
                    return new ScriptValue { Kind = ScriptValueKind.Expandable, Text = ReadDoubleQuoted() };
                case '$':
                    if (Peek(1) == '(')
                    {
                        m_Pos += 2;
                        return new ScriptValue { Kind = ScriptValueKind.SubExpression, Statements = ParseStatements(true) };
                    }

                    return new ScriptValue { Kind = ScriptValueKind.Variable, Text = ReadVariableName() };
                case '(':
                    m_Pos++;
                    return new ScriptValue { Kind = ScriptValueKind.SubExpression, Statements = ParseStatements(true) };
                default:
                    // Numbers and words starting with '{' fall here and stay literal text, where
                    // real PowerShell reads a number literal or a script block.
                    return new ScriptValue { Kind = ScriptValueKind.Literal, Text = ReadBareword(false) };
            }
        }

        private string ReadBareword(bool parameterName)
        {
            int start = m_Pos;
            int depth = 0;
            while (m_Pos < m_Text.Length && (depth > 0 || !char.IsWhiteSpace(m_Text[m_Pos]) && ";|()".IndexOf(m_Text[m_Pos]) < 0 && !(parameterName && m_Text[m_Pos] == ':')))
            {
                // Braces (a hashtable or script block within a word) are taken whole.
                depth += m_Text[m_Pos] == '{' ? 1 : m_Text[m_Pos] == '}' ? -1 : 0;
                m_Pos++;
            }

            if (m_Pos == start)
            {
                throw new ParseException(string.Format("Unexpected token '{0}' in expression or statement.", Peek()));
            }

            return m_Text.Substring(start, m_Pos - start);
        }

        private string ReadVariableName()
        {
            m_Pos++;
            int start = m_Pos;
            // The name stops at the first character that is not a letter, digit, '_' or ':'. So
            // ${name}, $? and $$ throw here, though real PowerShell accepts them.
            while (m_Pos < m_Text.Length && IsVariableNameChar(m_Text[m_Pos]))
            {
                m_Pos++;
            }

            if (m_Pos == start)
            {
                throw new ParseException("Variable reference is not valid. '$' was not followed by a valid variable name character.");
            }

            return m_Text.Substring(start, m_Pos - start);
        }

        internal static bool IsVariableNameChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == ':';

        private string ReadSingleQuoted()
        {
            StringBuilder text = new StringBuilder();
            m_Pos++;
            while (m_Pos < m_Text.Length)
            {
                if (m_Text[m_Pos] == '\'')
                {
                    if (Peek(1) != '\'')
                    {
                        m_Pos++;
                        return text.ToString();
                    }

                    m_Pos++;
                }

                text.Append(m_Text[m_Pos++]);
            }

            throw new ParseException("The string is missing the terminator: '.");
        }

        /// <summary>
        /// The text between double quotes as written; the runner expands it when the value is used.
        /// </summary>
        private string ReadDoubleQuoted()
        {
            int start = ++m_Pos;
            int depth = 0;
            while (m_Pos < m_Text.Length)
            {
                char c = m_Text[m_Pos];
                if (c == '`' || (c == '"' && Peek(1) == '"'))
                {
                    m_Pos += 2;
                    continue;
                }

                if (c == '$' && Peek(1) == '(')
                {
                    depth++;
                    m_Pos++;
                }
                else if (c == ')' && depth > 0)
                {
                    depth--;
                }
                else if (c == '"' && depth == 0)
                {
                    m_Pos++;
                    return m_Text.Substring(start, m_Pos - 1 - start);
                }

                m_Pos++;
            }

            throw new ParseException("The string is missing the terminator: \".");
        }
    }
}
