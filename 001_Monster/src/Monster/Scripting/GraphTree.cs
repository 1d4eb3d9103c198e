/*
 * Defines an executable script tree and the context it runs in. Each node's Execute takes a
 * ScriptContext and returns a Node. Expression nodes return a ValueNode, which ResolveValueNode
 * enforces, so values flow upward from literals and identifiers through calls, property access and
 * assignments. Calls and property access use reflection on the resolved object, or on the
 * context's API object for calls without a target; ConvertScriptToType and ConvertTypeToScript
 * translate between script values and CLR types. Connect either links circuit nodes, registering
 * each pair in the context so that repeats produce warnings, or feeds camera sweeps. The context
 * looks up objects, markers and variables and collects warnings, which Execute clears before each
 * run.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.HotReload;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Monster.Scripting
{
    public class GraphTree
    {
        /// <summary>
        /// Base of all nodes. position is the script location reported in runtime errors and
        /// warnings.
        /// </summary>
        public abstract class Node
        {
            public readonly ScriptPosition position;

            public abstract Node Execute(ScriptContext context);

            public Node(ScriptPosition position)
            {
                this.position = position;
            }
        }

        /// <summary>
        /// Statement list: runs each line in order and discards its result.
        /// </summary>
        public class Lines : Node
        {
            public readonly List<Node> lines = new List<Node>();

            public Lines(ScriptPosition position)
                : base(position)
            {

            }

            public override Node Execute(ScriptContext context)
            {
                for (int i = 0, len = lines.Count; i < len; i++)
                {
                    lines[i].Execute(context);
                }

                // Returns itself, which isn't a ValueNode, so a statement list never serves as a
                // value.
                return this;
            }
        }

        /// <summary>
        /// Assigns source to target. The target must be a PropertyAccess, which sets a field or
        /// property on an object, or an IdentifierNode, which sets a context variable. Anything
        /// else is a runtime type error.
        /// </summary>
        public class Assignment : ResolvableToValueNode
        {
            public readonly ResolvableToValueNode target;
            public readonly ResolvableToValueNode source;


            public Assignment(ScriptPosition position, ResolvableToValueNode target, ResolvableToValueNode source)
                : base(position)
            {
                this.target = target;
                this.source = source;

            }

            public override Node Execute(ScriptContext context)
            {
                // The source is evaluated before the target is inspected, so its side effects
                // happen even when the target turns out to be invalid.
                ValueNode val = this.source.ResolveValueNode(context);
                PropertyAccess prop = this.target as PropertyAccess;
                if (prop != null)
                {
                    prop.SetValue(context, val);
                }
                else
                {
                    IdentifierNode ident = this.target as IdentifierNode;
                    if (ident != null)
                    {
                        // An identifier target always writes a variable, even when the same name
                        // is a level object or marker. Reads check objects and markers first, so
                        // such a variable is shadowed when read back.
                        context.SetVariable(ident.identifier, val);
                    }
                    else
                    {
                        throw GraphRuntimeError.CreateExpectedType(this.position, typeof(IdentifierNode), this.target?.GetType());
                    }
                }
                // Returns the assigned value, so an Assignment used as the source of another
                // Assignment stores the same value in both targets.
                return val;
            }
        }

        /// <summary>
        /// One link of a connection chain: nodeFetch is this link's value and tail is the rest of
        /// the chain. For a chain Connect(A, Connect(B, Connect(C))), executing the head first
        /// connects B to C inside the tail, then A to B, and returns A's value.
        /// </summary>
        public class Connect : ResolvableToValueNode
        {
            public readonly ResolvableToValueNode nodeFetch;
            public readonly Connect tail;

            public Connect(ScriptPosition position, ResolvableToValueNode nodeFetch, Connect tail = null)
                : base(position)
            {
                this.nodeFetch = nodeFetch;
                this.tail = tail;
            }

            public override Node Execute(ScriptContext context)
            {
                return Execute(context, true);
            }
            /// <summary>
            /// allowForSweep is true only at the chain head. Tails get false, so a Sweep value in
            /// the middle of a chain is treated as an ordinary link.
            /// </summary>
            public Node Execute(ScriptContext context, bool allowForSweep)
            {
                ValueNode a = this.nodeFetch.ResolveValueNode(context);

                if (this.tail != null)
                {
                    Sweep sweep = a.BoxedValue as Sweep;

                    // When the head resolves to a Sweep, every later link is a camera sweep step
                    // instead of a circuit connection.
                    if (allowForSweep && sweep != null)
                    {
                        tail.ExecuteForCameraSweep(context, sweep);
                    }
                    else
                    {
                        // The tail returns its own head value, which is the node this link
                        // connects to.
                        ValueNode b = this.tail.Execute(context, false) as ValueNode;

                        Monster.Gameplay.Logic.Nodes.Compounds.Compound compoundA = a.BoxedValue
                            as Monster.Gameplay.Logic.Nodes.Compounds.Compound;
                        Monster.Gameplay.Logic.Nodes.Compounds.Compound compoundB = b.BoxedValue
                            as Monster.Gameplay.Logic.Nodes.Compounds.Compound;

                        CircuitNode circA;
                        // A compound connects from its Output and into its Input. A GameObject
                        // flagged CIRCUIT_OBJECT uses its CircuitNode. Any other value must unbox
                        // to a CircuitNode.
                        if (compoundA != null) circA = compoundA.Output;
                        else
                        {
                            GameObject gA = a.BoxedValue as GameObject;
                            circA = (gA != null && (gA.interfaces & Interface.CIRCUIT_OBJECT) != 0)
                                    ? gA.CircuitNode
                                    : a.GetValue<CircuitNode>(this.position);
                        }

                        CircuitNode circB;
                        if (compoundB != null) circB = compoundB.Input;
                        else
                        {
                            GameObject gB = b.BoxedValue as GameObject;
                            circB = (gB != null && (gB.interfaces & Interface.CIRCUIT_OBJECT) != 0)
                                    ? gB.CircuitNode
                                    : b.GetValue<CircuitNode>(this.position);
                        }

                        // No connection is made when the target resolves to a null circuit node.
                        if (circB != null)
                        {
                            CircuitNodeConnection dup;
                            // Repeating a pair in the same direction only adds a warning naming
                            // the line of the first registration. It doesn't stop execution.
                            if (!context.RegisterConnection(circA, circB, position, out dup))
                            {
                                context.warnings.Add(new GraphWarning(position, "Nodes are already connected at line: " + dup.position.line));
                            }
                            circA.ConnectTo(circB);
                        }
                    }
                }

                // Returns the head value rather than the connection, so the enclosing link uses it
                // as its target.
                return a;
            }

            /// <summary>
            /// Each link after a Sweep head must evaluate to a CameraSweepTupleNode, whose duration
            /// is read as a float. The target chooses the call: a followable GameObject is swept
            /// to, a CameraSweepEvent is notified, and a Vector2 is swept to as a position (markers
            /// resolve to one). Any other target is an error.
            /// </summary>
            protected void ExecuteForCameraSweep(ScriptContext context, Sweep targetSweep)
            {
                ValueNode evalNode = this.nodeFetch.ResolveValueNode(context);
                CameraSweepTupleNode sweepNode = evalNode as CameraSweepTupleNode;

                if (!(evalNode is CameraSweepTupleNode)) {
                    throw new GraphRuntimeError(position, $"One of the camera sweep's links resolved to an unexpected type: '{evalNode.GetType()}'.");
                }

                object targetObject = sweepNode.target.BoxedValue;
                float duration = sweepNode.duration.Float;

                if (targetObject is GameObject && ((targetObject as GameObject).interfaces & Interface.FOLLOWABLE) != 0)
                {
                    targetSweep.CameraSweep.SweepTo((GameObject)targetObject, (float)duration);
                }
                else if (targetObject is CameraSweepEvent)
                {
                    targetSweep.CameraSweep.SweepNotify((CameraSweepEvent)targetObject, (float)duration);
                }
                else if (targetObject is Vector2)
                {
                    targetSweep.CameraSweep.SweepTo((Vector2)targetObject, (float)duration);
                }
                else
                {
                    throw new GraphRuntimeError(position, $"Camera sweep requires: Vector2, CameraSweepEvenr, or IFollowable.");
                }

                // The recursion keeps script order: the first link's sweep call is issued before
                // the next link's.
                if (this.tail != null)
                    this.tail.ExecuteForCameraSweep(context, targetSweep);
            }
        }

        /// <summary>
        /// Calls target.methodName(arguments) by reflection on the runtime type of the resolved
        /// object.
        /// </summary>
        public class Invocation : ResolvableToValueNode
        {
            public readonly string methodName;
            public readonly ResolvableToValueNode target;
            public readonly List<ResolvableToValueNode> arguments;
            /// <summary>
            /// Argument buffer allocated once per node and reused on every execution, sized to the
            /// script's argument count.
            /// </summary>
            private readonly object[] rawArguments;

            public Invocation(ScriptPosition position, ResolvableToValueNode target, string methodName, List<ResolvableToValueNode> arguments)
                : base(position)
            {
                this.target = target;
                this.methodName = methodName;
                this.arguments = arguments;
                this.rawArguments = new object[arguments.Count];
            }

            public override Node Execute(ScriptContext context)
            {
                object obj = this.target.ResolveValueNode(context).BoxedValue;

                object realObject = obj;
                Type objType = obj.GetType();

                // Public methods are searched first. When several public overloads share the name,
                // Type.GetMethod(string) throws AmbiguousMatchException.
                MethodInfo method = objType.GetMethod(this.methodName);
                if (method == null)
                {
                    // If no method exists, a public property and then a public field of that name
                    // may hold a delegate, which is called on its own Target. A public Action
                    // field, for example, is invoked as if it were a method.
                    PropertyInfo delegateProp = objType.GetProperty(this.methodName);
                    Delegate del;
                    if (delegateProp == null)
                    {
                        FieldInfo delegateField = objType.GetField(this.methodName);
                        if (delegateField == null)
                            throw GraphRuntimeError.CreateMethodNotFound(this.position, obj, this.methodName);

                        del = delegateField.GetValue(obj) as Delegate;
                    }
                    else
                    {
                        del = delegateProp.GetValue(obj) as Delegate;
                    }
                    // A property or field that exists but holds null or a non-delegate is reported
                    // as a missing method.
                    if (del == null)
                        throw GraphRuntimeError.CreateMethodNotFound(this.position, obj, this.methodName);

                    method = del.Method;
                    realObject = del.Target;
                }

                ParameterInfo[] parameters = method.GetParameters();

                PrepareArguments(context, parameters, this.arguments, this.rawArguments);

                return Invoke(realObject, method, this.rawArguments, this.position);
            }

            /// <summary>
            /// Resolves and converts arguments by position into rawArguments. Only the first
            /// min(parameter count, argument count) are evaluated: with 2 parameters and 3 script
            /// arguments, the third argument expression never runs.
            /// </summary>
            public static void PrepareArguments(ScriptContext context, ParameterInfo[] parameters, List<ResolvableToValueNode> arguments, object[] rawArguments)
            {
                int numArgs = Math.Min(parameters.Length, arguments.Count);
                for (int i = 0; i < numArgs; i++)
                {
                    ValueNode node = arguments[i].ResolveValueNode(context);

                    Type paramType = parameters[i].ParameterType;

                    rawArguments[i] = ConvertScriptToType(node, paramType);
                }
            }

            /// <summary>
            /// A null or void result becomes ObjectNode(NULL), so a call always yields a ValueNode.
            /// Exceptions thrown inside the method arrive wrapped by reflection, which
            /// GameScriptFile unwraps one level.
            /// </summary>
            public static Node Invoke(object realObject, MethodInfo method, object[] rawArguments, ScriptPosition position)
            {
                object returnValue = method.Invoke(realObject, rawArguments);

                if (returnValue != null)
                {
                    return GraphTree.ConvertTypeToScript(returnValue, position);
                }
                else
                {
                    return new ObjectNode(NULL);
                }
            }
        }
        /// <summary>
        /// Call with no target: the identifier names a public method of the context's API object.
        /// </summary>
        public class TargetlessInvocation : ResolvableToValueNode
        {
            public readonly IdentifierNode identifier;
            public readonly List<ResolvableToValueNode> arguments;
            private readonly object[] rawArguments;
            /// <summary>
            /// The method is looked up on the first execution only and reused afterwards, so this
            /// node assumes the API type stays the same between executions.
            /// </summary>
            private MethodInfo cachedMethod;
            private ParameterInfo[] parameters;


            public TargetlessInvocation(ScriptPosition position, IdentifierNode identifier, List<ResolvableToValueNode> arguments)
                : base(position)
            {
                this.arguments = arguments;
                this.identifier = identifier;
                this.rawArguments = new object[arguments.Count];
            }

            public override Node Execute(ScriptContext context)
            {
                if (this.cachedMethod == null)
                {
                    string methodName = this.identifier.identifier;

                    this.cachedMethod = context.APIType.GetMethod(methodName);
                    if (this.cachedMethod == null)
                        throw new GraphRuntimeError(position, $"Can't find the method '{methodName}' in the API provided.");

                    this.parameters = this.cachedMethod.GetParameters();
                }

                Invocation.PrepareArguments(context, this.parameters, this.arguments, this.rawArguments);

                // context.API is the receiver, so the method runs on whichever API instance the
                // current context holds.
                return Invocation.Invoke(context.API, this.cachedMethod, this.rawArguments, this.position);
            }
        }

        /// <summary>
        /// Member access on an object: read in Execute, written by Assignment through SetValue.
        /// </summary>
        public class PropertyAccess : ResolvableToValueNode
        {
            public readonly string propertyName;
            public readonly ResolvableToValueNode target;

            public PropertyAccess(ScriptPosition position, ResolvableToValueNode target, string propertyName)
                : base(position)
            {
                this.target = target;
                this.propertyName = propertyName;
            }

            public override Node Execute(ScriptContext context)
            {
                object obj = this.target.ResolveValueNode(context).BoxedValue;

                Type objType = obj.GetType();

                // A public property is preferred over a public field with the same name.
                PropertyInfo propInfo = objType.GetProperty(this.propertyName);
                if (propInfo == null)
                {
                    FieldInfo fieldInfo = objType.GetField(this.propertyName);
                    if (fieldInfo == null)
                        throw GraphRuntimeError.CreatePropertyNotFound(this.position, this.target, this.propertyName);

                    // Any exception while reading, including one thrown by a getter, is reported
                    // as not gettable, and the original exception is dropped.
                    try
                    {
                        return ConvertTypeToScript(fieldInfo.GetValue(obj), this.position);
                    }
                    catch (Exception)
                    {
                        throw GraphRuntimeError.CreatePropertyIsNotGettable(position, obj, this.propertyName);
                    }
                }
                else
                {
                    try
                    {
                        return ConvertTypeToScript(propInfo.GetValue(obj), this.position);
                    }
                    catch (Exception)
                    {
                        throw GraphRuntimeError.CreatePropertyIsNotGettable(position, obj, this.propertyName);
                    }
                }
            }

            /// <summary>
            /// Uses the same lookup order as reading. The script value is first converted to the
            /// member's declared type, so a conversion failure is also reported as not settable.
            /// </summary>
            public void SetValue(ScriptContext context, ValueNode value)
            {
                object obj = this.target.ResolveValueNode(context).BoxedValue;

                Type objType = obj.GetType();

                PropertyInfo propInfo = objType.GetProperty(this.propertyName);
                if (propInfo == null)
                {
                    FieldInfo fieldInfo = objType.GetField(this.propertyName);
                    if (fieldInfo == null)
                        throw GraphRuntimeError.CreatePropertyNotFound(this.position, this.target, this.propertyName);

                    try
                    {
                        Type type = fieldInfo.FieldType;
                        fieldInfo.SetValue(obj, ConvertScriptToType(value, type));
                    }
                    catch (Exception)
                    {
                        throw GraphRuntimeError.CreatePropertyIsNotSettable(position, obj, this.propertyName);
                    }
                }
                else
                {
                    try
                    {
                        Type type = propInfo.PropertyType;
                        propInfo.SetValue(obj, ConvertScriptToType(value, type));
                    }
                    catch (Exception)
                    {
                        throw GraphRuntimeError.CreatePropertyIsNotSettable(position, obj, this.propertyName);
                    }
                }
            }
        }

        /// <summary>
        /// Script-side null. It keeps ObjectNode values non-null for calls that return nothing, and
        /// ConvertScriptToType turns it back into a real null when passed to a method, field or
        /// property of a non-primitive type.
        /// </summary>
        public static readonly Null NULL = new Null();
        public class Null
        {
            public Null()
            {

            }
        }

        /// <summary>
        /// Nodes that may yield a value. ResolveValueNode runs them and requires a ValueNode,
        /// raising an unresolvable-value error otherwise.
        /// </summary>
        public abstract class ResolvableToValueNode : Node
        {
            public ResolvableToValueNode(ScriptPosition position)
                : base(position)
            {

            }

            public ValueNode ResolveValueNode(ScriptContext context)
            {
                ValueNode n = Execute(context) as ValueNode;
                if (n == null)
                    throw GraphRuntimeError.CreateUnresolvableToValue(this.position);

                return n;
            }
        }

        /// <summary>
        /// A script node containing a runtime-unbox-able value.
        /// </summary>
        public abstract class ValueNode : ResolvableToValueNode
        {
            /// <summary>
            /// Each value offers fixed views: BoxedValue is the raw object, String, Int and Float
            /// are coercions, and GetValue extracts a value for a requested CLR type.
            /// </summary>
            public abstract object BoxedValue { get; }
            public abstract string String { get; }
            public abstract int Int { get; }
            public abstract float Float { get; }
            public abstract object GetValue(Type expectedType, ScriptPosition position);

            public ValueNode(ScriptPosition position)
                : base(position)
            {

            }
        }

        /// <summary>
        /// Wraps any CLR object. Int and Float always throw because an object has no numeric view,
        /// and String uses the object's ToString.
        /// </summary>
        public class ObjectNode : ValueNode
        {
            public readonly object value;

            public readonly Type type;

            public ObjectNode(object value)
                : base(ScriptPosition.Unknown)
            {
                this.value = value;
                // type stays null when the value is null.
                this.type = value?.GetType();
            }

            /// <summary>
            /// Returns the wrapped object whatever type is requested, so a mismatch surfaces at the
            /// caller's cast, as in GetValue&lt;T&gt;.
            /// </summary>
            public override object GetValue(Type expectedType, ScriptPosition position)
            {
                try
                {
                    return this.value;
                }
                catch (Exception)
                {
                    throw GraphRuntimeError.CreateExpectedType(position, expectedType, type);
                }
            }

            public override Node Execute(ScriptContext context)
            {
                return this;
            }

            public override object BoxedValue
            {
                get { return this.value; }
            }

            public override string String
            {
                get { return this.value.ToString(); }
            }

            public override int Int
            {
                get { throw GraphRuntimeError.CreateExpectedType(position, typeof(object), this.type); }
            }

            public override float Float
            {
                get { throw GraphRuntimeError.CreateExpectedType(position, typeof(object), this.type); }
            }
        }

        /// <summary>
        /// Base for string, int and float literals. Derived classes set value and define the three
        /// coercions.
        /// </summary>
        public abstract class PrimitiveNode<S> : ValueNode
        {
            protected S value;

            public PrimitiveNode(ScriptPosition position)
                : base(position)
            {

            }

            /// <summary>
            /// Only string, int and float can be requested. Asking an IntNode for a float gives its
            /// Float view, while asking for bool or Vector2 is a type error.
            /// </summary>
            public override object GetValue(Type expectedType, ScriptPosition position)
            {
                if (expectedType == typeof(string))
                    return this.String;
                else if (expectedType == typeof(int))
                    return this.Int;
                else if (expectedType == typeof(float))
                    return this.Float;
                else
                    throw GraphRuntimeError.CreateExpectedType(position, expectedType, typeof(string));
            }

            public override Node Execute(ScriptContext context)
            {
                return this;
            }

            /// <summary>
            /// Boxes the raw S, so an IntNode yields a boxed int, not a converted value.
            /// </summary>
            public override object BoxedValue
            {
                get { return this.value; }
            }
        }

        /// <summary>
        /// Builds a camera sweep link from a target and a duration. The target is resolved before
        /// the duration, and each execution produces a new CameraSweepTupleNode.
        /// </summary>
        public class CameraSweepNode : ResolvableToValueNode
        {
            public readonly ResolvableToValueNode target;
            public readonly ResolvableToValueNode duration;


            public CameraSweepNode(ScriptPosition position, ResolvableToValueNode target, ResolvableToValueNode duration)
                : base(position)
            {
                this.target = target;
                this.duration = duration;
            }

            public override Node Execute(ScriptContext context)
            {
                return new CameraSweepTupleNode(ScriptPosition.Unknown, target.ResolveValueNode(context), duration.ResolveValueNode(context));
            }
        }

        /// <summary>
        /// Resolved sweep link. Every value view forwards to the target, so outside a sweep chain
        /// it behaves like its target and the duration is ignored.
        /// </summary>
        public class CameraSweepTupleNode : ValueNode
        {
            public readonly ValueNode target;
            public readonly ValueNode duration;

            public CameraSweepTupleNode(ScriptPosition position, ValueNode target, ValueNode duration)
                : base(position)
            {
                this.target = target;
                this.duration = duration;
            }

            public override object BoxedValue
            {
                get
                {
                    return this.target.BoxedValue;
                }
            }

            public override string String
            {
                get
                {
                    return this.target.String;
                }
            }

            public override int Int
            {
                get
                {
                    return this.target.Int;
                }
            }

            public override float Float
            {
                get
                {
                    return this.target.Float;
                }
            }

            public override Node Execute(ScriptContext context)
            {
                return this;
            }

            public override object GetValue(Type expectedType, ScriptPosition position)
            {
                return this.target.GetValue(expectedType, position);
            }

        }
        public class StringNode : PrimitiveNode<string>
        {
            public StringNode(string value)
                : base(ScriptPosition.Unknown)
            {
                this.value = value;
            }

            public override string String
            {
                get { return this.value.ToString(); }
            }
            /// <summary>
            /// "12" gives 12, while "1.5" and "abc" both give 0 because neither parses as an int.
            /// </summary>
            public override int Int
            {
                get
                {
                    int i;
                    if (int.TryParse(this.value, out i))
                        return i;
                    else
                        return 0;
                }
            }

            /// <summary>
            /// A parse failure gives NaN. float.TryParse here follows the current culture's number
            /// format.
            /// </summary>
            public override float Float
            {
                get
                {
                    float f;
                    if (float.TryParse(this.value, out f))
                        return f;
                    else
                        return float.NaN;
                }
            }
        }

        public class IntNode : PrimitiveNode<int>
        {
            public IntNode(int value)
                : base(ScriptPosition.Unknown)
            {
                this.value = value;
            }

            public override string String
            {
                get { return this.value.ToString(); }
            }
            public override int Int
            {
                get
                {
                    return this.value;
                }
            }

            public override float Float
            {
                get
                {
                    // The int converts to float implicitly. Magnitudes above 2^24 lose precision,
                    // so 16777217 becomes 16777216.
                    return this.value;
                }
            }
        }

        public class FloatNode : PrimitiveNode<float>
        {
            public FloatNode(float value)
                : base(ScriptPosition.Unknown)
            {
                this.value = value;
            }

            public override string String
            {
                get { return this.value.ToString(); }
            }
            public override int Int
            {
                get
                {
                    // The cast truncates toward zero: 2.7 gives 2 and -2.7 gives -2.
                    return  (int)this.value;
                }
            }

            public override float Float
            {
                get
                {
                    return this.value;
                }
            }
        }
        /// <summary>
        /// Resolves a bare name by checking the level object first, then the marker, then the
        /// variable.
        /// </summary>
        public class IdentifierNode : ResolvableToValueNode
        {
            public readonly string identifier;

            public IdentifierNode(ScriptPosition position, string identifier)
                : base(position)
            {
                this.identifier = identifier;
            }

            public override Node Execute(ScriptContext context)
            {
                object obj = context.FindObject(this.identifier);

                Vector2 vector;
                // A marker with the same name replaces an object found above, so markers win over
                // objects.
                if (context.FindMarker(this.identifier, out vector))
                {
                    obj = vector;
                }

                // A found object or marker is wrapped in a new ObjectNode. Variables are returned
                // as stored.
                if (obj != null)
                    return new ObjectNode(obj);

                ValueNode var = context.FindVariable(this.position, this.identifier);
                if (var == null)
                    throw new GraphRuntimeError(position, $"Can't find object or variable {this.identifier}");

                return var;
            }
        }

        public readonly GraphTree.Node root;

        public GraphTree(Node root)
        {
            this.root = root;
        }


        /// <summary>
        /// Clears the context's warnings before running, so afterwards they hold only this run's
        /// warnings.
        /// </summary>
        public void Execute(ScriptContext context)
        {
            context.warnings.Clear();
            root.Execute(context);
        }

        /// <summary>
        /// Converts a script value for a parameter, field or property of paramType. A string uses
        /// String, integer types use Int then Convert.ChangeType, float and double use Float, and
        /// bool is Int != 0. Anything else passes the boxed object, with NULL mapped to null.
        /// </summary>
        private static object ConvertScriptToType(ValueNode obj, Type paramType)
        {
            object value;
            if (paramType == typeof(string))
            {
                value = obj.String;
            }
            else if (paramType == typeof(int) || paramType == typeof(uint) || paramType == typeof(short) || paramType == typeof(ushort) ||
                     paramType == typeof(long) || paramType == typeof(ulong) || paramType == typeof(sbyte) || paramType == typeof(byte))
            {
                // Truncation and range checks come from the Int view and ChangeType: FloatNode 3.9
                // passed as long gives 3, and -1 passed as uint throws OverflowException.
                value = Convert.ChangeType(obj.Int, paramType);
            }
            else if (paramType == typeof(float) || paramType == typeof(double))
            {
                value = Convert.ChangeType(obj.Float, paramType);
            }
            else if (paramType == typeof(bool))
            {
                // Strings go through Int, so "1" gives true but "true" gives false because it
                // doesn't parse as an int.
                value = obj.Int != 0;
            }
            else
            {
                value = obj.BoxedValue;

                if (value == NULL)
                {
                    value = null;
                }
            }

            return value;
        }

        /// <summary>
        /// Converts a CLR result into a script node. A string becomes a StringNode, a bool an
        /// IntNode of 1 or 0, an integer type an IntNode, and float or double a FloatNode. Null
        /// becomes ObjectNode(NULL), and anything else an ObjectNode.
        /// </summary>
        private static Node ConvertTypeToScript(object obj, ScriptPosition position)
        {
            Type type = obj?.GetType();

            if (type == typeof(string))
            {
                return new StringNode((string)obj);
            }
            if (type == typeof(bool))
            {
                return new IntNode((bool)obj ? 1 : 0);
            }
            else if (type == typeof(int) || type == typeof(uint) || type == typeof(short) || type == typeof(ushort) ||
                     type == typeof(long) || type == typeof(ulong) || type == typeof(sbyte) || type == typeof(byte))
            {
                // Every integer type is narrowed to int. A long or uint beyond int's range makes
                // ChangeType throw OverflowException.
                return new IntNode((int)Convert.ChangeType(obj, typeof(int)));
            }
            else if (type == typeof(float) || type == typeof(double))
            {
                // A double narrows to float and loses precision.
                return new FloatNode((float)Convert.ChangeType(obj, typeof(float)));
            }
            else if (obj == null)
            {
                return new ObjectNode(NULL);
            }
            else
            {
                return new ObjectNode(obj);
            }

        }
    }

    /// <summary>
    /// Non-fatal message tied to a script position. ToString gives "[Warning at &lt;line&gt;]:
    /// &lt;message&gt;".
    /// </summary>
    public class GraphWarning
    {
        public readonly ScriptPosition warningPosition;
        public readonly string message;

        public GraphWarning(ScriptPosition warningPosition, string message)
        {
            this.warningPosition = warningPosition;
            this.message = message;
        }

        public override string ToString()
        {
            return $"[Warning at {this.warningPosition.line}]: {this.message}";
        }
    }

    /// <summary>
    /// Warning with a fixed message for the camera sweep speed parameter.
    /// </summary>
    public class SpeedDeprecatedWarning : GraphWarning
    {
        public SpeedDeprecatedWarning(ScriptPosition warningPosition)
            : base(warningPosition, "Camera sweep: 'speed' parameter is deprecated.")
        {

        }
    }

    /// <summary>
    /// Record of the first time a pair was connected. Its position names the earlier line in
    /// duplicate warnings.
    /// </summary>
    class CircuitNodeConnection
    {
        public CircuitNode nodeA;
        public CircuitNode nodeB;
        public ScriptPosition position;
    }

    /// <summary>
    /// Ordered pair key compared member-wise with ==, so (a, b) and (b, a) differ. The hash also
    /// depends on order, since it multiplies a's hash before XOR-ing b's.
    /// </summary>
    struct ConnectionTuple : IEquatable<ConnectionTuple>
    {
        public CircuitNode a;
        public CircuitNode b;

        public ConnectionTuple(CircuitNode a, CircuitNode b)
        {
            this.a = a;
            this.b = b;
        }

        public override bool Equals(object obj)
        {
            if (obj is ConnectionTuple)
                return this.Equals((ConnectionTuple)obj);
            return false;
        }

        public bool Equals(ConnectionTuple other)
        {
            return other.a == this.a && other.b == this.b;
        }

        public override int GetHashCode()
        {
            return a.GetHashCode() * 16777679 ^ b.GetHashCode();
        }
    }

    /// <summary>
    /// Base for contexts. It holds the API object for targetless calls, the registry of circuit
    /// connections and the warning list, and leaves object, marker and variable lookup to
    /// subclasses.
    /// </summary>
    public abstract class ScriptContext
    {
        public Type APIType { get; private set; }

        private object api;
        public object API
        {
            get { return this.api; }
            // Setting API also caches its runtime type for method lookup.
            set 
            { 
                this.api = value;
                this.APIType = this.api.GetType(); 
            }
        }
        
        /// <summary>
        /// Keyed by ordered pair, keeping the first connection registered for each pair.
        /// </summary>
        private Dictionary<ConnectionTuple, CircuitNodeConnection> connections = new Dictionary<ConnectionTuple, CircuitNodeConnection>();

        public readonly List<GraphWarning> warnings = new List<GraphWarning>();

        protected ScriptContext()
        {
        }

        public abstract bool FindMarker(string name, out Vector2 marker);

        public abstract object FindObject(string name);

        public abstract GraphTree.ValueNode FindVariable(ScriptPosition position, string name);

        /// <summary>
        /// On first sight of a pair, records it and returns true. On a repeat, returns false and
        /// hands back the earlier record.
        /// </summary>
        internal bool RegisterConnection(CircuitNode a, CircuitNode b, ScriptPosition position, out CircuitNodeConnection connection)
        {
            ConnectionTuple key = new ConnectionTuple(a, b);
            if (!this.connections.TryGetValue(key, out connection))
            {
                connection = new CircuitNodeConnection()
                {
                    nodeA = a,
                    nodeB = b,
                    position = position
                };
                this.connections.Add(key, connection);
                return true;
            }
            return false;
        }

        public abstract void SetVariable(string name, GraphTree.ValueNode value);

        /// <summary>
        /// Convenience overload that wraps any CLR object in an ObjectNode. A null value is stored
        /// as ObjectNode(null), not the NULL sentinel.
        /// </summary>
        public void SetVariable(string name, object value)
        {
            SetVariable(name, new GraphTree.ObjectNode(value));
        }
    }
}
