/*
 * Defines the errors raised while reading and running graph instructions, plus a set-of-strings
 * type. GraphException stores a ScriptPosition and puts its line in front of the message.
 * GraphInstructionTooLong, GraphSyntaxError and GraphRuntimeError derive from it. The last two
 * offer static factories with fixed message texts, so callers only supply the position and
 * details. GraphSymbols is a HashSet<string> that passes both constructors through.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Monster.Scripting
{
    // 
    // GRAPH EXCEPTION
    //

    public class GraphException : Exception
    {
        /// <summary>
        /// Kept beside the formatted message so a catch block can read the line number without
        /// parsing text.
        /// </summary>
        public readonly ScriptPosition errorPosition;
        
        public GraphException(ScriptPosition errorPosition, string message) 
            : base(string.Format("Error at {0}: {1}", errorPosition.line, message))
        {
            this.errorPosition = errorPosition;
        }
    }

    public class GraphInstructionTooLong : GraphException
    {
        /// <summary>
        /// The limit is read from GraphParser.maxInstructionLength when the exception is built.
        /// </summary>
        public GraphInstructionTooLong(ScriptPosition errorPosition) 
            : base(errorPosition, string.Format("The instruction exceeded {0} characters.", GraphParser.maxInstructionLength)) { }
        
    }

    public class GraphSyntaxError : GraphException
    {
        public GraphSyntaxError(ScriptPosition errorPosition, string message) 
            : base(errorPosition, message) { }

        public static GraphSyntaxError CreateUnexpectedEndOfInstruction(ScriptPosition errorPosition)
        {
            return new GraphSyntaxError(errorPosition, "Unexpected end of instruction.");
        }

        /// <summary>
        /// '\0' marks "no expected character" and gives "Unexpected character: 'x'."; any other
        /// value gives "Invalid character: 'x' (expected: 'y')." Because of this, '\0' itself can
        /// never be reported as the expected character.
        /// </summary>
        public static GraphSyntaxError CreateUnexpectedCharacter(ScriptPosition errorPosition, char c, char expected = '\0')
        {
            if (expected == '\0') {
                return new GraphSyntaxError(errorPosition, string.Format("Unexpected character: '{0}'.", c));
            }
            else {
                return new GraphSyntaxError(errorPosition, string.Format("Invalid character: '{0}' (expected: '{1}').", c, expected));
            }
        }

        /// <summary>
        /// Chooses the error from the read position. With len 3, pos 1 reports the character
        /// buf[1], while pos 3 or more reports the end of the instruction. When pos &lt; len, buf
        /// must be long enough to index pos.
        /// </summary>
        public static GraphSyntaxError CreateUnexpectedCharacterOrEndOfInstruction(ScriptPosition errorPosition,
            char[] buf, int len, int pos, char expected = '\0')
        {
            if (pos < len) {
                return CreateUnexpectedCharacter(errorPosition, buf[pos]);
            }
            else {
                return CreateUnexpectedEndOfInstruction(errorPosition);
            }
        }

        /// <summary>
        /// Type.Name gives the short name without a namespace; t must not be null.
        /// </summary>
        public static GraphSyntaxError CreateUnexpectedExpressionType(ScriptPosition errorPosition, Type t)
        {
            return new GraphSyntaxError(errorPosition, string.Format("Unexpected expression type: '{0}'", t.Name));
        }

    }

    public class GraphRuntimeError : GraphException
    {
        public GraphRuntimeError(ScriptPosition errorPosition, string message) : base(errorPosition, message) { }

        public static GraphRuntimeError CreateUnresolvableToValue(ScriptPosition errorPosition)
        {
            return new GraphRuntimeError(errorPosition, "Unresolvable to value node.");
        }

        public static GraphRuntimeError CreateExpectedType(ScriptPosition errorPosition, Type expected, Type got)
        {
            // A null got prints as "null", but expected is dereferenced and must not be null.
            return new GraphRuntimeError(errorPosition, string.Format("Expected type '{0}', got '{1}'.", expected.Name, got == null ? "null" : got.Name));
        }

        public static GraphRuntimeError CreateMethodNotFound(ScriptPosition errorPosition, object target, string methodName)
        {
            // GetType reports the target's runtime type, so target must not be null here or in the
            // property factories below.
            return new GraphRuntimeError(errorPosition, string.Format("Method '{0}' doesn't exist in an object of type '{1}'.", methodName, target.GetType().Name));
        }

        public static GraphRuntimeError CreatePropertyNotFound(ScriptPosition errorPosition, object target, string propertyName)
        {
            return new GraphRuntimeError(errorPosition, string.Format("Property or field '{0}' doesn't exist in an object of type '{1}'.", propertyName, target.GetType().Name));
        }

        public static GraphRuntimeError CreatePropertyIsNotSettable(ScriptPosition errorPosition, object target, string propertyName)
        {
            return new GraphRuntimeError(errorPosition, string.Format("Property or field '{0}' in type '{1}' is not settable/writable.", propertyName, target.GetType().Name));
        }

        public static GraphRuntimeError CreatePropertyIsNotGettable(ScriptPosition errorPosition, object target, string propertyName)
        {
            return new GraphRuntimeError(errorPosition, string.Format("Property or field '{0}' in type '{1}' is not gettable/readable.", propertyName, target.GetType().Name));
        }
    }
    
    //
    // GRAPH SYMBOLS
    //

    public class GraphSymbols : HashSet<string>
    {
        /// <summary>
        /// Uses the default string comparer, so matching is ordinal and case-sensitive; duplicates
        /// in a source collection collapse to one entry.
        /// </summary>
        public GraphSymbols() : base() {}

        public GraphSymbols(IEnumerable<string> collection) : base(collection) {}
    }
    
}
