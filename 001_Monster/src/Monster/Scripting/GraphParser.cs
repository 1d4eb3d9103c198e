/*
 * Turns script text into a GraphTree of statements, with ifdef/endif directives that skip code
 * depending on a symbol set. Parse reads the input in fixed-size blocks and runs a character-level
 * mode machine that drops comments, collects each ';'-terminated instruction into a buffer,
 * buffers directive lines and counts lines for positions. Each finished instruction goes to a
 * recursive-descent parser: ParseStatement reads one expression and then one operator, and every
 * operator method takes its left operand from the shared currentResolvableToValue field that the
 * preceding ParseExpression call filled. All scanning helpers move a single cursor,
 * instructionPosition, over the instruction buffer and leave token text in tmpBuffer. Most syntax
 * problems throw GraphSyntaxError, while deprecated syntax only adds a warning.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

namespace Monster.Scripting
{
    /// <summary>
    /// Parses C-like script files into GraphTree.
    /// </summary>
    public class GraphParser
    {
        /// <summary>
        /// Number of characters requested per ReadBlock call; mode and buffers persist across
        /// blocks, so an instruction or directive may straddle two reads.
        /// </summary>
        private const int blockSize = 256;
        /// <summary>
        /// Capacity of the instruction buffer; an instruction or directive with more characters
        /// than this, counting the newlines inside it, throws GraphInstructionTooLong.
        /// </summary>
        public const int maxInstructionLength = 1024;
        private const char instructionSeparator = ';';
        /// <summary>
        /// Includes the newline characters, so trimming an instruction also strips line breaks
        /// inside it.
        /// </summary>
        private const string whiteChars = " \n\r\t\v";
        /// <summary>
        /// Operator tokens tried by ParseOperator in this order after the left expression; none is
        /// a prefix of another, so the order does not change which one matches.
        /// </summary>
        private const string connectionOperator = "->";
        private const string invocationOperator = ":";
        private const string propertyOperator = ".";
        private const string assignmentOperator = "=";
        private const string targetlessInvocationOperator = "(";
        /// <summary>
        /// Starts a comment only where an instruction could begin; inside an instruction it is an
        /// ordinary character. The comment runs to the end of the line.
        /// </summary>
        private const char comment = '#';
        /// <summary>
        /// Starts a directive only as the first non-whitespace character of a line; elsewhere it
        /// becomes part of an instruction.
        /// </summary>
        private const char directive = '%';

        /// <summary>
        /// INDENT skips whitespace between instructions and decides what comes next, INSTRUCTION
        /// buffers up to ';', INSTRUCTION_SKIP discards up to ';' inside a disabled ifdef block,
        /// COMMENT discards to the newline and DIRECTIVE buffers to the newline.
        /// </summary>
        private enum ParserMode { INDENT, INSTRUCTION, INSTRUCTION_SKIP, COMMENT, DIRECTIVE }

        private enum ValueNodeType { IDENTIFIER, INTVAL, STRINGVAL, FLOATVAL }

        /// <summary>
        /// Current line while parsing; nodes and errors take it at the moment they are built, which
        /// for an instruction is when its ';' is read.
        /// </summary>
        public ScriptPosition Position => currentPosition;

        // Global symbols that can be referenced by the directives of the scripts.
        private GraphSymbols symbols;

        /// <summary>
        /// Only the first charCount entries returned by the latest ReadBlock are valid.
        /// </summary>
        private readonly char[] block = new char[blockSize];
        /// <summary>
        /// Raw text of the current instruction or directive, without the ';'; only the first
        /// instructionLength entries are valid.
        /// </summary>
        private readonly char[] instruction = new char[maxInstructionLength];
        /// <summary>
        /// Holds the text of the last token read by ParseNumber, ParseString or
        /// ParseIdentifierString; each call overwrites it, so callers turn it into a string before
        /// reading another token. Its size equals the instruction buffer, so a token taken from an
        /// instruction always fits.
        /// </summary>
        private readonly char[] tmpBuffer = new char[maxInstructionLength];

        private int instructionLength;
        /// <summary>
        /// Read cursor shared by all parsing helpers; it only moves forward except for the step
        /// back in ParseTargetlessInvocation and the rollback in ParseOperator.
        /// </summary>
        private int instructionPosition;
        private int tmpBufferLength;

        /// <summary>
        /// ifdefDepth counts open ifdef directives; code is skipped while skipCodeAtDepth &lt;=
        /// ifdefDepth. A push onto skipStack happens only while nothing is skipped, so the stack
        /// holds at most one entry at a time.
        /// </summary>
        private int ifdefDepth;
        private int skipCodeAtDepth = -1;
        private readonly Stack<int> skipStack = new Stack<int>();

        /// <summary>
        /// Persists between blocks and between characters; modes that switch without consuming let
        /// the next mode see the same character.
        /// </summary>
        private ParserMode mode;
        private ScriptPosition currentPosition;

        // Result of the last ParseResolvableToValue() call.
        private GraphTree.ResolvableToValueNode currentResolvableToValue;

        /// <summary>
        /// Warnings for the last Parse() call.
        /// </summary>
        public readonly List<GraphWarning> warnings = new List<GraphWarning>();

        /// <summary>
        /// Parses the script read from the reader, using the symbols for the ifdef directives.
        /// </summary>
        public GraphTree Parse(TextReader reader, GraphSymbols symbols)
        {
            instructionPosition = 0;
            warnings.Clear();
            // Lines are counted from 1 and advanced by ParseCRLFNewlineVariants.
            currentPosition = new ScriptPosition { line = 1 };

            this.symbols = symbols;

            // Root node that receives each parsed top-level statement in source order.
            var pTree = new GraphTree.Lines(Position);

            skipStack.Clear();
            // Int32.MaxValue means nothing is skipped, since skipCodeAtDepth > ifdefDepth then
            // holds at any depth; this replaces the field's initial value.
            skipCodeAtDepth = Int32.MaxValue;
            ifdefDepth = 0;
            mode = ParserMode.INDENT;

            // Kept across blocks, so a CRLF pair split between two reads still counts as one
            // newline.
            char previousAdvanceChar = '\0';
            int charCount;
            // True at the start of input and after every newline, cleared by the first
            // non-whitespace character in INDENT; it also marks the end of comment and directive
            // lines.
            bool checkIfDirective = true;

            do
            {
                // ReadBlock returns 0 only at end of input, which ends the loop; a short final
                // block is processed normally.
                charCount = reader.ReadBlock(block, 0, block.Length);

                // Index just past the last counted newline; while an unconsumed character at that
                // index is examined again after a mode switch, the newline check is skipped so it
                // is not run twice for that character.
                int debounce = -1; // For CRLF/LFCR newlines
                // i advances only when the current mode consumes the character.
                for (int i = 0; i < charCount;)
                {
                    char b = block[i];
                    switch (mode)
                    {
                        case ParserMode.INDENT:
                            if (!IsWhiteSpace(b))
                            {
                                if (b == comment)
                                {
                                    mode = ParserMode.COMMENT;
                                    ++i;
                                }
                                else if ((b == directive) && checkIfDirective)
                                {
                                    mode = ParserMode.DIRECTIVE;
                                    ++i;
                                }
                                else
                                {
                                    // Example: after a failed '%ifdef' at depth 1, skipCodeAtDepth
                                    // is 1, 1 > 1 is false, and the instruction is discarded up to
                                    // its ';' instead of parsed.
                                    mode = (skipCodeAtDepth > ifdefDepth) ? ParserMode.INSTRUCTION : ParserMode.INSTRUCTION_SKIP;
                                    instructionLength = 0;
                                    // We do NOT consume 'b' here, intentionally!
                                }
                                // Any non-whitespace character closes the start-of-line window, so
                                // a '%' after an instruction on the same line is not a directive.
                                checkIfDirective = false;
                            }
                            else
                            {
                                ++i;
                            }
                            break;
                        case ParserMode.INSTRUCTION:
                            // Newlines and '#' are buffered like any other character, so one
                            // instruction may span lines and cannot contain a comment.
                            if (b == instructionSeparator)
                            {
                                // ParseInstruction resets instructionLength and sets mode back to
                                // INDENT; an empty instruction such as a lone ';' gives null and
                                // adds nothing.
                                var node = ParseInstruction();
                                if (node != null)
                                {
                                    pTree.lines.Add(node);
                                }
                            }
                            else if (instructionLength < instruction.Length)
                            {
                                instruction[instructionLength++] = b;
                            }
                            else
                            {
                                // Exceeding the buffer aborts the whole parse rather than
                                // truncating the instruction.
                                throw new GraphInstructionTooLong(Position);
                            }
                            ++i;
                            break;
                        case ParserMode.INSTRUCTION_SKIP:
                            // Skipped text is never parsed, so syntax errors inside a disabled
                            // ifdef block are not reported.
                            if (b == instructionSeparator)
                            {
                                mode = ParserMode.INDENT;
                                instructionPosition = 0;
                                instructionLength = 0;
                            }
                            ++i;
                            break;
                        case ParserMode.DIRECTIVE:
                            // checkIfDirective turns true only after the newline ending the
                            // directive has been buffered, so the directive is parsed when the
                            // first character of the next line arrives; that character is not
                            // consumed and is handled again in INDENT. currentPosition already
                            // points at the following line by then.
                            if (checkIfDirective)
                            {
                                ParseDirective();
                            }
                            else if (instructionLength < instruction.Length)
                            {
                                instruction[instructionLength++] = b;
                                ++i;
                            }
                            else
                            {
                                throw new GraphInstructionTooLong(Position);
                            }
                            break;
                        case ParserMode.COMMENT:
                            if (checkIfDirective) // Ignore rest of line if finished encountering comment character '#'
                            {
                                // The first character of the next line is left unconsumed for
                                // INDENT to handle.
                                mode = ParserMode.INDENT;
                                instructionLength = 0;
                            }
                            else
                            {
                                ++i;
                            }
                            break;
                        default:
                            ++i;
                            break;
                    } /* switch (mode) */

                    // Lines are counted after the mode has acted on the character; a counted
                    // newline re-enables directive detection for the next line.
                    if (!(debounce == i) && ParseCRLFNewlineVariants(ref previousAdvanceChar, b))
                    {
                        checkIfDirective = true;
                        debounce = i;
                    }
                }
            } while (charCount > 0);

            // Input may end without a final ';' or newline: a pending instruction or directive is
            // still parsed, while a pending skipped instruction or comment is dropped.
            if (instructionLength > 0)
            {
                if (mode == ParserMode.INSTRUCTION)
                {
                    var node = ParseInstruction();
                    if (node != null)
                    {
                        pTree.lines.Add(node);
                    }
                }
                else if (mode == ParserMode.DIRECTIVE)
                {
                    ParseDirective();
                }
            }

            // Only unclosed ifdefs reach this check, since an extra endif already throws in
            // ParseDirective.
            if (ifdefDepth != 0)
            {
                throw new GraphSyntaxError(currentPosition, "Too many ifdef directives.");
            }
            return new GraphTree(pTree);
        }

        /// <summary>
        /// Handles all newline variants.
        /// </summary>
        /// <param name="previous">The preceding character</param>
        /// <param name="b">The current character</param>
        /// <returns>True if line advance, false otherwise</returns>
        private bool ParseCRLFNewlineVariants(ref char previous, char b)
        {
            if ((b == '\n') || (b == '\r'))
            {
                // A '\r' followed by '\n', or '\n' followed by '\r', counts as one line: the
                // second character resets previous to '\0' and returns false. Two equal characters
                // such as "\n\n" count as two lines, and "\r\n\r\n" also counts two.
                if ((((previous == '\r') | (previous == '\n')) == true) && previous != b)
                {
                    previous = '\0';
                    return false;
                }
                else
                {
                    ++currentPosition.line;
                    previous = b;
                    return true;
                }
            }
            // Any other character is remembered so that the next newline counts as a new line.
            previous = b;
            return false;
        }

        private GraphTree.Node? ParseInstruction()
        {
            // The buffer holds the text between separators, so leading and trailing whitespace,
            // newlines included, is trimmed here.
            instructionPosition = 0;
            IgnoreWhiteSpace();

            if (instructionPosition >= instructionLength)
            {
                instructionLength = 0;
                mode = ParserMode.INDENT;
                return null;
            }

            // A top-level statement must be an expression followed by an operator, since
            // rollbackOnFail is false, so a bare value such as 'x;' throws.
            var pNode = ParseStatement(false, false);

            IgnoreWhiteSpace();
            // The statement must consume the whole instruction; for example 'a.b = 1' stops after
            // the property access and throws at '=', while '(a.b) = 1' is accepted.
            if (instructionPosition < instructionLength)
            {
                throw GraphSyntaxError.CreateUnexpectedCharacter(Position, instruction[instructionPosition]);
            }

            // Prepare for next instruction.
            instructionLength = 0;
            mode = ParserMode.INDENT;

            return pNode;
        }

        private void ParseDirective()
        {
            // The text starts right after '%' and ends with the newline that closed the directive,
            // which counts as trailing whitespace below.
            instructionPosition = 0;

            ParseIdentifierString();
            string dStr = new string(tmpBuffer, 0, tmpBufferLength);

            if (dStr.Equals("ifdef"))
            {
                ++ifdefDepth;
                // Inside a block that is already skipped, a nested ifdef only raises the depth so
                // its endif balances; its symbol is neither read nor checked.
                if (skipCodeAtDepth > ifdefDepth)
                {
                    // The directive name must be followed by whitespace before the symbol.
                    if (!IsWhiteSpace(instruction[instructionPosition]))
                    {
                        throw GraphSyntaxError.CreateUnexpectedCharacter(currentPosition, instruction[instructionPosition]);
                    }
                    IgnoreWhiteSpace();

                    ParseIdentifierString();
                    string sString = new string(tmpBuffer, 0, tmpBufferLength);

                    IgnoreWhiteSpace();
                    if (instructionPosition < instructionLength)
                    {
                        throw GraphSyntaxError.CreateUnexpectedCharacter(currentPosition, instruction[instructionPosition]);
                    }

                    // A null symbol set counts as empty, so every ifdef block is then skipped.
                    if (!(symbols?.Contains(sString) == true))
                    {
                        // Skipping starts at this depth: with the depth going from 0 to 1,
                        // skipCodeAtDepth becomes 1 and code stays skipped until the matching
                        // endif lowers the depth below it.
                        skipStack.Push(skipCodeAtDepth);
                        skipCodeAtDepth = ifdefDepth;
                    }
                }
            }
            else if (dStr.Equals("endif"))
            {
                // Only the endif closing the ifdef that started skipping restores the previous
                // skip depth. Worked: with symbols {A}, '%ifdef B' gives depth 1 and skip 1, a
                // nested '%ifdef A' gives depth 2 without a check, its endif drops to 1, and the
                // last endif pops Int32.MaxValue and returns to depth 0.
                if (ifdefDepth == skipCodeAtDepth)
                {
                    try
                    {
                        skipCodeAtDepth = skipStack.Pop();
                    }
                    catch (Exception)
                    {
                        throw new GraphSyntaxError(currentPosition, "Unmatched endif directive.");
                    }
                }
                // Any text after 'endif' on the line is not examined.
                --ifdefDepth;
                if (ifdefDepth < 0)
                {
                    throw new GraphSyntaxError(currentPosition, "Unmatched endif directive.");
                }
            }
            else
            {
                // Names are compared in full and case-sensitively, so 'ifdefX' or 'IFDEF' is
                // unknown.
                throw new GraphSyntaxError(currentPosition, "Unknown directive.");
            }

            // Prepare for next instruction.
            instructionLength = 0;
            mode = ParserMode.INDENT;
        }

        /// <summary>
        /// With rollbackOnFail set, a missing operator restores instructionPosition to before the
        /// skipped whitespace and returns null, letting the caller use the expression alone as the
        /// value; otherwise it throws.
        /// </summary>
        private GraphTree.ResolvableToValueNode? ParseOperator(bool rollbackOnFail = false)
        {
            int oldPosition = instructionPosition;
            IgnoreWhiteSpace();

            if (TryMatchingSequence(connectionOperator))
            {
                return ParseConnection(false);
            }
            else if (TryMatchingSequence(invocationOperator))
            {
                return ParseInvocation();
            }
            else if (TryMatchingSequence(propertyOperator))
            {
                return ParseProperty();
            }
            else if (TryMatchingSequence(assignmentOperator))
            {
                return ParseAssignment();
            }
            else if (TryMatchingSequence(targetlessInvocationOperator))
            {
                return ParseTargetlessInvocation();
            }
            else if (!rollbackOnFail)
            {
                throw GraphSyntaxError.CreateUnexpectedCharacterOrEndOfInstruction(Position, instruction, instructionLength, instructionPosition);
            }

            instructionPosition = oldPosition;
            return null;
        }

        /// <summary>
        /// Builds a right-nested chain: 'a -&gt; b -&gt; c' becomes Connect(a, Connect(b,
        /// Connect(c, null))), each recursive call taking its left side from the expression just
        /// parsed. isLast is passed once no further '-&gt;' follows, so the final link gets a null
        /// right side. Elements after the first are plain expressions, so an operator on them, as
        /// in 'a -&gt; b:f()', needs parentheses.
        /// </summary>
        private GraphTree.Connect ParseConnection(bool isLast = false)
        {
            GraphTree.ResolvableToValueNode left = currentResolvableToValue;
            // For now, to keep it simple, limit connections to value identifiers.
            if (!(left is GraphTree.IdentifierNode) && !(left is GraphTree.Invocation) &&
                !(left is GraphTree.TargetlessInvocation) && !(left is GraphTree.CameraSweepNode) &&
                !(left is GraphTree.PropertyAccess))
            {
                throw GraphSyntaxError.CreateUnexpectedExpressionType(Position, left.GetType());
            }

            GraphTree.Connect? right = null;
            if (instructionPosition < instructionLength && !isLast)
            {
                ParseExpression();

                IgnoreWhiteSpace();
                bool isOperator = TryMatchingSequence(connectionOperator);
                // A trailing '->' with nothing after it is rejected here.
                if (isOperator && instructionPosition >= instructionLength)
                {
                    throw GraphSyntaxError.CreateUnexpectedEndOfInstruction(Position);
                }
                right = ParseConnection(!isOperator);
            }
            return new GraphTree.Connect(Position, left, right);
        }

        private GraphTree.Invocation ParseInvocation()
        {
            // Captured first, because parsing the arguments overwrites currentResolvableToValue.
            // Example: 'cam:move(1, 2)' gives subject cam, name move and two arguments; whitespace
            // may follow ':'.
            GraphTree.ResolvableToValueNode subject = currentResolvableToValue;

            // Ignore any whitespace between ":" operator and function name.
            IgnoreWhiteSpace();
            if (instructionPosition >= instructionLength)
            {
                throw GraphSyntaxError.CreateUnexpectedEndOfInstruction(Position);
            }

            ParseIdentifierString();
            string funcName = new string(tmpBuffer, 0, tmpBufferLength);

            var arguments = ParseArgumentList();

            return new GraphTree.Invocation(Position, subject, funcName, arguments);
        }

        private GraphTree.PropertyAccess ParseProperty()
        {
            // Only an identifier may follow '.', and the resulting access takes no further
            // operator unless wrapped in parentheses, as in '(cam.pos) = x'.
            GraphTree.ResolvableToValueNode subject = currentResolvableToValue;

            IgnoreWhiteSpace();
            if (instructionPosition >= instructionLength)
            {
                throw GraphSyntaxError.CreateUnexpectedEndOfInstruction(Position);
            }

            ParseIdentifierString();
            string propertyName = new string(tmpBuffer, 0, tmpBufferLength);

            return new GraphTree.PropertyAccess(Position, subject, propertyName);
        }

        private GraphTree.TargetlessInvocation ParseTargetlessInvocation()
        {
            // Only a plain identifier can be called without a target, as in 'wait(2)'.
            GraphTree.ResolvableToValueNode subject = currentResolvableToValue;
            if (!(subject is GraphTree.IdentifierNode function))
            {
                throw GraphSyntaxError.CreateUnexpectedExpressionType(Position, subject.GetType());
            }

            // ParseOperator already consumed '('; stepping back one character lets
            // ParseArgumentList match it again.
            --instructionPosition;
            var arguments = ParseArgumentList();

            return new GraphTree.TargetlessInvocation(Position, function, arguments);
        }

        /// <summary>
        /// Arguments are expressions, not statements, so an invocation used as an argument must be
        /// parenthesised, as in 'f((cam:pos()))'. Because ')' is tested at the top of each pass,
        /// 'f()' gives an empty list and 'f(1,)' returns after one argument.
        /// </summary>
        private List<GraphTree.ResolvableToValueNode> ParseArgumentList()
        {
            IgnoreWhiteSpace();

            var arguments = new List<GraphTree.ResolvableToValueNode>();

            if (!TryMatchingChar('('))
            {
                throw GraphSyntaxError.CreateUnexpectedCharacterOrEndOfInstruction(Position, instruction, instructionLength, instructionPosition, '(');
            }

            do
            {
                IgnoreWhiteSpace();
                if (TryMatchingChar(')'))
                {
                    // Allow empty argument lists.
                    return arguments;
                }

                // Whitespace was skipped just above, so the expression skips its own check.
                ParseExpression(false);
                arguments.Add(currentResolvableToValue);

                IgnoreWhiteSpace();
                if (instructionPosition >= instructionLength)
                {
                    throw GraphSyntaxError.CreateUnexpectedEndOfInstruction(Position);
                }
            } while (TryMatchingChar(','));

            IgnoreWhiteSpace();
            if (!TryMatchingChar(')'))
            {
                throw GraphSyntaxError.CreateUnexpectedCharacterOrEndOfInstruction(Position, instruction, instructionLength, instructionPosition, ')');
            }

            return arguments;
        }

        private GraphTree.Assignment ParseAssignment()
        {
            // Only identifiers and property accesses may receive a value.
            GraphTree.ResolvableToValueNode left = currentResolvableToValue;
            // For now, to keep it simple, limit assignment receptor to value identifiers.
            if (!(left is GraphTree.IdentifierNode) && !(left is GraphTree.PropertyAccess))
            {
                throw GraphSyntaxError.CreateUnexpectedExpressionType(Position, left.GetType());
            }

            // The right side is parsed with rollbackOnFail, so 'x = 3' stores the literal while 'x
            // = cam:pos()' stores the invocation; 'x = y = 3' nests as Assignment(x, Assignment(y,
            // 3)).
            var right = ParseStatement(true, true);
            // When no operator follows, the null falls back to the value ParseExpression left in
            // currentResolvableToValue.
            return new GraphTree.Assignment(Position, left, right ?? currentResolvableToValue);
        }

        /// <summary>
        /// Like the identifier branch of ParseExpression, but checks for the end of the instruction
        /// first and stamps the node with Position.
        /// </summary>
        private void ParseIdentifierNode()
        {
            IgnoreWhiteSpace();
            if (instructionPosition >= instructionLength)
            {
                throw GraphSyntaxError.CreateUnexpectedEndOfInstruction(Position);
            }

            ParseIdentifierString();
            currentResolvableToValue = new GraphTree.IdentifierNode(Position, new string(tmpBuffer, 0, tmpBufferLength));
        }

        /// <summary>
        /// Reads one operand and leaves it in currentResolvableToValue instead of returning it; the
        /// first character picks the form. With checkWhiteSpaces false the caller must already have
        /// skipped whitespace.
        /// </summary>
        private void ParseExpression(bool checkWhiteSpaces = true)
        {
            if (checkWhiteSpaces)
            {
                IgnoreWhiteSpace();
                if (instructionPosition >= instructionLength)
                {
                    throw GraphSyntaxError.CreateUnexpectedEndOfInstruction(Position);
                }
            }

            char firstChar = instruction[instructionPosition];

            // Is camera sweep expression? If so, then parse the tree node for it.
            if (firstChar == '[')
            {
                // Step past '['; the matching ']' is checked after the sweep body.
                ++instructionPosition;
                currentResolvableToValue = ParseSweepNode();

                IgnoreWhiteSpace();
                if (!TryMatchingChar(']'))
                {
                    throw GraphSyntaxError.CreateUnexpectedCharacterOrEndOfInstruction(Position, instruction, instructionLength, instructionPosition, ']');
                }
            }
            else if (firstChar == '(')
            {
                // A parenthesised statement is how an operator's result becomes an operand of
                // another operator; it must contain an operator, since rollbackOnFail is false, so
                // '(3)' alone throws.
                ++instructionPosition;
                var statement = ParseStatement(true, false);
                currentResolvableToValue = statement!;

                if (currentResolvableToValue == null)
                {
                    throw GraphSyntaxError.CreateUnexpectedExpressionType(Position, statement is null ? typeof(void) : statement.GetType());
                }
                IgnoreWhiteSpace();
                if (!TryMatchingChar(')'))
                {
                    throw GraphSyntaxError.CreateUnexpectedCharacterOrEndOfInstruction(Position, instruction, instructionLength, instructionPosition, ')');
                }
            }
            // Is int or float expression? If so, then parse the tree node for it.
            else if (firstChar == '-' || (firstChar >= '0' && firstChar <= '9'))
            {
                // Example: '-2.5' gives a FloatNode and '12' an IntNode, while '1.2.3', a lone '-'
                // or an integer beyond Int32 range fails to parse and throws 'Invalid number.'.
                ParseNumber(out bool isFloat);

                if (isFloat)
                {
                    // float.TryParse uses the invariant culture, so '.' is always the decimal
                    // separator.
                    if (float.TryParse(new string(tmpBuffer, 0, tmpBufferLength), NumberStyles.Float, CultureInfo.InvariantCulture, out float floatVal))
                    {
                        currentResolvableToValue = new GraphTree.FloatNode(floatVal);
                        return;
                    }
                }
                else if (int.TryParse(new string(tmpBuffer, 0, tmpBufferLength), out int intVal))
                {
                    currentResolvableToValue = new GraphTree.IntNode(intVal);
                    return;
                }
                throw new GraphSyntaxError(Position, "Invalid number.");
            }
            // String literal
            else if (firstChar == '\"')
            {
                ParseString();
                currentResolvableToValue = new GraphTree.StringNode(new string(tmpBuffer, 0, tmpBufferLength));
            }
            // Is raw identifier expression? If so, then parse the tree node for it.
            else
            {
                ParseIdentifierString();
                // Any other first character goes to ParseIdentifierString, which throws unless it
                // is a letter or '_'.
                currentResolvableToValue = new GraphTree.IdentifierNode(currentPosition, new string(tmpBuffer, 0, tmpBufferLength));
            }
        }

        /// <returns>NULL if no operator follows and rollbackOnFail is set</returns>
        private GraphTree.ResolvableToValueNode? ParseStatement(bool checkWhiteSpace = true, bool rollbackOnFail = false)
        {
            // One expression followed by at most one operator; longer chains arise only inside
            // connection and assignment parsing or through parentheses.
            ParseExpression(checkWhiteSpace);
            return ParseOperator(rollbackOnFail);
        }

        /// <summary>
        /// Parses the inside of a sweep after '[', for example '[p, duration 2]' gives
        /// CameraSweepNode(p, 2); ParseExpression matches the closing ']'.
        /// </summary>
        private GraphTree.CameraSweepNode ParseSweepNode()
        {
            IgnoreWhiteSpace();
            if (instructionPosition >= instructionLength)
            {
                throw GraphSyntaxError.CreateUnexpectedEndOfInstruction(Position);
            }

            ParseExpression(false);
            var position = currentResolvableToValue;

            IgnoreWhiteSpace();
            if (!TryMatchingChar(','))
            {
                throw GraphSyntaxError.CreateUnexpectedCharacterOrEndOfInstruction(Position, instruction, instructionLength, instructionPosition, ',');
            }

            IgnoreWhiteSpace();
            if (!TryMatchingSequence("duration"))
            {
                throw GraphSyntaxError.CreateUnexpectedCharacterOrEndOfInstruction(Position, instruction, instructionLength, instructionPosition);
            }

            IgnoreWhiteSpace();
            ParseExpression(false);
            var duration = currentResolvableToValue;

            IgnoreWhiteSpace();
            // An optional third part ', speed s' is still accepted; it adds a
            // SpeedDeprecatedWarning and its value is parsed but not stored in the node.
            if (TryMatchingChar(','))
            {
                warnings.Add(new SpeedDeprecatedWarning(Position));
                IgnoreWhiteSpace();
                if (!TryMatchingSequence("speed"))
                {
                    throw GraphSyntaxError.CreateUnexpectedCharacterOrEndOfInstruction(Position, instruction, instructionLength, instructionPosition);
                }

                IgnoreWhiteSpace();
                ParseExpression(false);
            }

            return new GraphTree.CameraSweepNode(Position, position, duration);
        }

        /// <summary>
        /// Collects digits and '.' anywhere and '-' only as the first character, leaving the shape
        /// for TryParse to check; isFloat is set by any '.'. Example: '3-4' stops at the second '-'
        /// and yields '3'.
        /// </summary>
        private void ParseNumber(out bool isFloat)
        {
            char b = '\0';
            isFloat = false;

            tmpBufferLength = 0;
            while (instructionPosition < instructionLength)
            {
                b = instruction[instructionPosition];
                bool isDecimalPoint = (b == '.');

                if (!(isDecimalPoint | (b >= '0' && b <= '9') | (b == '-' && tmpBufferLength == 0)))
                    break;

                isFloat |= isDecimalPoint;
                tmpBuffer[tmpBufferLength++] = b;

                ++instructionPosition;
            }
            // No characters gathered means the first character was not numeric; b is then that
            // character, or '\0' at the end of the instruction.
            if (tmpBufferLength == 0)
            {
                throw GraphSyntaxError.CreateUnexpectedCharacter(Position, b);
            }
        }

        /// <summary>
        /// A backslash makes the next character literal and is dropped, so '\"' yields a quote and
        /// '\n' yields the letter n; no escape sequences are translated.
        /// </summary>
        private void ParseString()
        {
            if (!TryMatchingChar('\"'))
            {
                throw GraphSyntaxError.CreateUnexpectedCharacter(Position, '\"');
            }

            bool isEscapeChar = false;
            tmpBufferLength = 0;
            // While an escape is pending, the quote test is skipped by short-circuit, so an
            // escaped quote does not end the string.
            while ((isEscapeChar == true) || !TryMatchingChar('\"'))
            {
                char b = instruction[instructionPosition++];
                if (!isEscapeChar && b == '\\')
                {
                    isEscapeChar = true;
                }
                else
                {
                    tmpBuffer[tmpBufferLength++] = b;
                    isEscapeChar = false;
                }

                // Checked after each character, so an unterminated string throws. The first read
                // still assumes at least one character follows the opening quote.
                if (instructionPosition >= instructionLength)
                {
                    throw GraphSyntaxError.CreateUnexpectedEndOfInstruction(Position);
                }
            }
        }

        /// <summary>
        /// An identifier is an ASCII letter or '_' followed by letters, digits or '_'; reading
        /// stops at the first other character without consuming it, so 'cam2:move' yields 'cam2'
        /// and leaves the cursor on ':'.
        /// </summary>
        private void ParseIdentifierString()
        {
            char b = '\0';
            tmpBufferLength = 0;
            while (instructionPosition < instructionLength)
            {
                b = instruction[instructionPosition];
                if (!((b >= 'A' && b <= 'Z') || (b >= 'a' && b <= 'z') || b == '_' ||
                   (b >= '0' && b <= '9' && tmpBufferLength > 0)))
                    break;

                tmpBuffer[tmpBufferLength++] = b;

                ++instructionPosition;
            }
            if (tmpBufferLength == 0)
            {
                throw GraphSyntaxError.CreateUnexpectedCharacter(Position, b);
            }
        }

        /// <summary>
        /// All-or-nothing: the cursor moves past the sequence only when every character matches,
        /// and running into the end of the instruction counts as a mismatch.
        /// </summary>
        private bool TryMatchingSequence(string sequence)
        {
            for (int i = 0; i < sequence.Length; ++i)
            {
                if ((i + instructionPosition) >= instructionLength)
                {
                    return false;
                }
                else if (instruction[i + instructionPosition] != sequence[i])
                {
                    return false;
                }
            }

            instructionPosition += sequence.Length;
            return true;
        }

        /// <summary>
        /// Returns false at the end of the current instruction.
        /// </summary>
        private bool TryMatchingChar(char c)
        {
            if (instructionPosition >= instructionLength || instruction[instructionPosition] != c)
            {
                return false;
            }

            instructionPosition++;
            return true;
        }

        /// <summary>
        /// Stops at the first non-whitespace character or at the end of the instruction; callers
        /// then compare instructionPosition with instructionLength to detect an empty remainder.
        /// </summary>
        private void IgnoreWhiteSpace()
        {
            while (instructionPosition < instructionLength)
            {
                if (!IsWhiteSpace(instruction[instructionPosition]))
                    break;

                instructionPosition++;
            }
        }

        /// <summary>
        /// Linear search over whiteChars; used both on raw input in INDENT and on buffered
        /// instruction text.
        /// </summary>
        private static bool IsWhiteSpace(char part)
        {
            for (int i = 0; i < whiteChars.Length; ++i)
            {
                if (part == whiteChars[i])
                    return true;
            }
            return false;
        }
    }
}
