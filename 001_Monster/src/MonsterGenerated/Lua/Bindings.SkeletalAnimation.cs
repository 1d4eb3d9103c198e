/*
 * Registers five Monster.Graphics3D types with the Lua runtime so scripts can create, inspect and
 * change them. Each Generate method builds a table of named C# callbacks, passes it to
 * api.AddGenType with the CLR type and metaName, publishes the resulting metatable as a global
 * named shortName, and returns it. Every callback reads its receiver from stack index 1 and routes
 * exceptions to HandleError so they do not escape into the Lua runtime. Strings and numbers are
 * pushed and counted in the callback's return value. Object and struct results are instead written
 * into a stack slot the caller supplies after the arguments, and those callbacks return 0. All the
 * methods share the instance fields api and lua and the common closeFunc and gcFunc handlers.
 */
using System;
using KeraLua;
using Monster.Engine;
using Monster.Graphics3D;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {

        /// <summary>
        /// Builds the Lua metatable for SkeletalAnimation, exposing a parameterless constructor and
        /// a get/set pair for its clips array. The genMeta, elementMeta and elementArrMeta
        /// parameters are accepted here but not read.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Graphics3D_SkeletalAnimation(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // Declared before assignment so the lambda on the next line can capture the variable
            // itself. The reserve callback therefore sees the metatable that AddGenType returns,
            // even though that value does not exist yet when the closure is created.
            LuaApi.LuaMeta metaObj = null;
            // The delegate reads metaObj each time it runs rather than when it is created.
            // Capturing a copy here would freeze it at null, because the assignment below has not
            // happened yet.
            var reserveFunc = CreateReserve(() => metaObj);
            // Each LuaRegister pairs a script-visible name with a callback. The final
            // default-constructed entry with no name ends the list, and AddGenType depends on it.
            // Any new member has to go before that entry. The trailing 0 argument is passed
            // through unchanged.
            metaObj = api.AddGenType(typeof(global::Monster.Graphics3D.SkeletalAnimation), metaName, new LuaRegister[]
            {
                new LuaRegister() { name = "reserve", function = reserveFunc },
                new LuaRegister() { name = "isType", function = CreateIsType<global::Monster.Graphics3D.SkeletalAnimation>() },
                new LuaRegister() { name = "create", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            // CheckMeta validates that index 1 holds this type's metadata and
                            // returns, through metaId, the key used to attach the new instance.
                            var stack = api.CheckMeta(lua, 1, out var metaId);
                            // The new object is bound into the slot identified by metaId rather
                            // than pushed, which is why this callback returns 0 instead of 1.
                            stack.SetObj(metaId, new global::Monster.Graphics3D.SkeletalAnimation());
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        // Returns no values to Lua. The new instance reaches the script only
                        // through the slot written by SetObj.
                        return 0;
                    }
                )},
                new LuaRegister() { name = "set_clips", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.SkeletalAnimation>(lua, 1);
                            // Argument 2 must already be a wrapped AnimationClipData array.
                            // CheckObj resolves it to the managed array, and the field is assigned
                            // that reference.
                            self.clips = api.CheckObj<global::Monster.Graphics3D.AnimationClipData[]>(lua, 2);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 0;
                    }
                )},
                new LuaRegister() { name = "get_clips", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.SkeletalAnimation>(lua, 1);
                            var val1 = self.clips;
                            // Index 2 is the slot directly after self, so a script calls this
                            // getter with a destination to fill. The return of 0 means nothing is
                            // pushed for the caller.
                            api.SetObj(lua, 2, val1);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 0;
                    }
                )},
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister()
            }, 0);
            // Publishing the metatable under shortName lets scripts refer to the type by its short
            // name. The returned metaObj is the same object the reserve closure reads.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Exposes the loader's three load operations to scripts. Each operation forwards directly
        /// to the C# method and writes the loaded result into the slot that follows its arguments.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Graphics3D_I3DContentLoader(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            var reserveFunc = CreateReserve(() => metaObj);
            metaObj = api.AddGenType(typeof(global::Monster.Graphics3D.I3DContentLoader), metaName, new LuaRegister[]
            {
                new LuaRegister() { name = "reserve", function = reserveFunc },
                new LuaRegister() { name = "isType", function = CreateIsType<global::Monster.Graphics3D.I3DContentLoader>() },
                new LuaRegister() { name = "LoadRiggedModel", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.I3DContentLoader>(lua, 1);
                            // LoadRiggedModel takes no arguments, so its result goes to index 2,
                            // right after self.
                            var val1 = self.LoadRiggedModel();
                            api.SetObj(lua, 2, val1);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 0;
                    }
                )},
                new LuaRegister() { name = "LoadSkeletalAnimation", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.I3DContentLoader>(lua, 1);
                            // CheckString raises a Lua argument error when index 2 does not hold a
                            // string or number, so LoadSkeletalAnimation is never reached with a
                            // non-string name.
                            var val2 = lua.CheckString(2);
                            var val1 = self.LoadSkeletalAnimation(val2);
                            // Because argument 2 is the name string, the output slot moves to
                            // index 3. For example, a script passes (loader, "walk", dest), and
                            // the loaded animation is written into dest at index 3.
                            api.SetObj(lua, 3, val1);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 0;
                    }
                )},
                new LuaRegister() { name = "LoadExtraSpritesheet", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.I3DContentLoader>(lua, 1);
                            // LoadExtraSpritesheet also takes no arguments, so, as with
                            // LoadRiggedModel, its result goes to index 2.
                            var val1 = self.LoadExtraSpritesheet();
                            api.SetObj(lua, 2, val1);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 0;
                    }
                )},
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister()
            }, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Gives I3DContentLogger only the shared entries: reserve, isType, close and free. Scripts
        /// can hold, type-check and pass a logger, for example to SkeletalToSprite's set_logger,
        /// but cannot call anything on it.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Graphics3D_I3DContentLogger(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            var reserveFunc = CreateReserve(() => metaObj);
            // The list has no members of its own beyond the shared entries, so the terminating
            // empty entry directly follows free.
            metaObj = api.AddGenType(typeof(global::Monster.Graphics3D.I3DContentLogger), metaName, new LuaRegister[]
            {
                new LuaRegister() { name = "reserve", function = reserveFunc },
                new LuaRegister() { name = "isType", function = CreateIsType<global::Monster.Graphics3D.I3DContentLogger>() },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister()
            }, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Exposes AnimatedMeshConfig. It covers a static MeshPartToConfig lookup, get/set pairs
        /// for attachmentOffset, attachmentBone, pivotAsBone, pivot and parts, and read-only string
        /// constants for body-part names and the root bone.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Graphics3D_AnimatedMeshConfig(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            var reserveFunc = CreateReserve(() => metaObj);
            metaObj = api.AddGenType(typeof(global::Monster.Graphics3D.AnimatedMeshConfig), metaName, new LuaRegister[]
            {
                new LuaRegister() { name = "reserve", function = reserveFunc },
                new LuaRegister() { name = "isType", function = CreateIsType<global::Monster.Graphics3D.AnimatedMeshConfig>() },
                new LuaRegister() { name = "MeshPartToConfig", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            // MeshPartToConfig is called without an instance, so the part name is
                            // the first argument rather than the second.
                            var val3 = lua.CheckString(1);
                            var val1 = global::Monster.Graphics3D.AnimatedMeshConfig.MeshPartToConfig(val3);
                            // With no self argument, the output slot is index 2, right after the
                            // part name.
                            api.SetObj(lua, 2, val1);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 0;
                    }
                )},
                new LuaRegister() { name = "set_attachmentOffset", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.AnimatedMeshConfig>(lua, 1);
                            // CheckNumber yields a double, and the cast narrows it to float. For
                            // example, 0.1 from Lua is stored as the nearest float, 0.100000001,
                            // and get_attachmentOffset will hand that value back.
                            self.attachmentOffset = (float)lua.CheckNumber(2);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 0;
                    }
                )},
                new LuaRegister() { name = "get_attachmentOffset", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.AnimatedMeshConfig>(lua, 1);
                            // The float is widened back to a double when pushed, so any precision
                            // lost during set_attachmentOffset is not recovered.
                            lua.PushNumber(self.attachmentOffset);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        // Exactly one value, the pushed number, is returned to Lua.
                        return 1;
                    }
                )},
                new LuaRegister() { name = "set_attachmentBone", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.AnimatedMeshConfig>(lua, 1);
                            // Any value CheckString accepts, including a number coerced to text,
                            // becomes the bone name.
                            self.attachmentBone = lua.CheckString(2);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 0;
                    }
                )},
                new LuaRegister() { name = "get_attachmentBone", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.AnimatedMeshConfig>(lua, 1);
                            // The string is pushed and counted in the return value, unlike the
                            // object getters, which fill a caller-supplied slot.
                            lua.PushString(self.attachmentBone);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 1;
                    }
                )},
                new LuaRegister() { name = "set_pivotAsBone", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.AnimatedMeshConfig>(lua, 1);
                            // pivotAsBone follows the same string rules as attachmentBone.
                            self.pivotAsBone = lua.CheckString(2);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 0;
                    }
                )},
                new LuaRegister() { name = "get_pivotAsBone", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.AnimatedMeshConfig>(lua, 1);
                            // The string is pushed and counted in the return value, the same as
                            // for attachmentBone.
                            lua.PushString(self.pivotAsBone);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 1;
                    }
                )},
                new LuaRegister() { name = "set_pivot", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.AnimatedMeshConfig>(lua, 1);
                            unsafe {
                                // CheckVal returns a raw pointer to the value storage at index 2.
                                // The script must pass a Vector2 value there, because the bytes
                                // are reinterpreted with no further type check.
                                var val1 = api.CheckVal(lua, 2);
                                // The eight bytes at the pointer are copied into the pivot field
                                // as a Vector2. Later changes to the Lua-side value do not affect
                                // the field.
                                self.pivot = *((global::Microsoft.Xna.Framework.Vector2*)val1);
                            }
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 0;
                    }
                )},
                new LuaRegister() { name = "get_pivot", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.AnimatedMeshConfig>(lua, 1);
                            unsafe {
                                // The same pointer lookup is used in reverse here. The caller
                                // supplies a Vector2 value at index 2, and the pivot is written
                                // into its storage, so the script sees the result in the object it
                                // passed rather than in a return value.
                                var val1 = api.CheckVal(lua, 2);
                                (*((global::Microsoft.Xna.Framework.Vector2*)val1)) = self.pivot;
                            }
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 0;
                    }
                )},
                new LuaRegister() { name = "set_parts", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.AnimatedMeshConfig>(lua, 1);
                            // The array reference from argument 2 is assigned to parts as CheckObj
                            // returns it.
                            self.parts = api.CheckObj<string[]>(lua, 2);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 0;
                    }
                )},
                new LuaRegister() { name = "get_parts", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.AnimatedMeshConfig>(lua, 1);
                            var val1 = self.parts;
                            // Follows the same output-slot convention as the other object getters,
                            // so the caller supplies the destination at index 2.
                            api.SetObj(lua, 2, val1);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 0;
                    }
                )},
                new LuaRegister() { name = "get_BACK_ARM", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            // None of these constant getters reads an instance. Each pushes a
                            // fixed literal and returns 1, so they can be called on the global
                            // type without an object.
                            lua.PushString("back_arm");
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 1;
                    }
                )},
                new LuaRegister() { name = "get_FRONT_ARM", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            // These literal values must match the strings that MeshPartToConfig
                            // and the other code using AnimatedMeshConfig compare against.
                            // Changing the text here changes only what scripts receive.
                            lua.PushString("front_arm");
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 1;
                    }
                )},
                new LuaRegister() { name = "get_RAGDOLL_BACK_ARM", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            // The ragdoll arm names are separate literals from back_arm and
                            // front_arm, so scripts see four distinct arm identifiers.
                            lua.PushString("ragdoll_back_arm");
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 1;
                    }
                )},
                new LuaRegister() { name = "get_RAGDOLL_FRONT_ARM", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            lua.PushString("ragdoll_front_arm");
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 1;
                    }
                )},
                new LuaRegister() { name = "get_TORSO", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            // torso and torso_only are returned as two separate strings, so
                            // scripts can tell them apart.
                            lua.PushString("torso");
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 1;
                    }
                )},
                new LuaRegister() { name = "get_TORSO_ONLY", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            lua.PushString("torso_only");
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 1;
                    }
                )},
                new LuaRegister() { name = "get_LEGS", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            // Like the other part-name getters, legs is a fixed literal with no
                            // instance lookup.
                            lua.PushString("legs");
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 1;
                    }
                )},
                new LuaRegister() { name = "get_HEAD", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            // head is a fixed literal as well, returned the same way as the other
                            // part names.
                            lua.PushString("head");
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 1;
                    }
                )},
                new LuaRegister() { name = "get_rootBone", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            // The root bone name is fixed at RootNode. Unlike the instance fields
                            // attachmentBone and pivotAsBone, it cannot be changed from Lua.
                            lua.PushString("RootNode");
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 1;
                    }
                )},
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister()
            }, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Exposes SkeletalToSprite through a read-only OutputData getter and get/set pairs for its
        /// logger and animationDirectory.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Graphics3D_SkeletalToSprite(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            var reserveFunc = CreateReserve(() => metaObj);
            metaObj = api.AddGenType(typeof(global::Monster.Graphics3D.SkeletalToSprite), metaName, new LuaRegister[]
            {
                new LuaRegister() { name = "reserve", function = reserveFunc },
                new LuaRegister() { name = "isType", function = CreateIsType<global::Monster.Graphics3D.SkeletalToSprite>() },
                new LuaRegister() { name = "get_OutputData", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.SkeletalToSprite>(lua, 1);
                            var val1 = self.OutputData;
                            // OutputData has no setter entry, so scripts can read it into a
                            // supplied slot at index 2 but can never replace it.
                            api.SetObj(lua, 2, val1);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 0;
                    }
                )},
                new LuaRegister() { name = "set_logger", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.SkeletalToSprite>(lua, 1);
                            // The logger must be a wrapped I3DContentLogger, which a script
                            // obtains through that type's own registration.
                            self.logger = api.CheckObj<global::Monster.Graphics3D.I3DContentLogger>(lua, 2);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 0;
                    }
                )},
                new LuaRegister() { name = "get_logger", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.SkeletalToSprite>(lua, 1);
                            var val1 = self.logger;
                            // Returns the current logger into the caller's slot at index 2,
                            // following the same convention as the other object getters.
                            api.SetObj(lua, 2, val1);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 0;
                    }
                )},
                new LuaRegister() { name = "set_animationDirectory", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.SkeletalToSprite>(lua, 1);
                            // The directory is stored as a plain string, and no check is made here
                            // that the path exists.
                            self.animationDirectory = lua.CheckString(2);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 0;
                    }
                )},
                new LuaRegister() { name = "get_animationDirectory", function = new LuaFunction(
                    (IntPtr state) => {
                        try {
                            var self = api.CheckObj<global::Monster.Graphics3D.SkeletalToSprite>(lua, 1);
                            // The string is pushed directly, so get_animationDirectory returns one
                            // value while the logger and OutputData getters return none.
                            lua.PushString(self.animationDirectory);
                        } catch (Exception err) {
                            HandleError(err);
                        }
                        return 1;
                    }
                )},
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister()
            }, 0);
            // Published under shortName in the same way as the other four types.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

    }
}
