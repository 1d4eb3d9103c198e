/*
 * Exposes members of Obstacle, PlainDoor and MonsterNode, plus three constants, as functions that
 * Lua can call. Each binding reads its arguments by stack position through a lua handle and an api
 * helper, then calls the matching member. A scalar result is pushed and the binding returns 1. An
 * object or Vector2 result is written into a stack slot the caller already filled, and the binding
 * returns 0, as do bindings with no result. Exceptions raised while reading arguments or running
 * the member go to HandleError on the object each class reaches through haf, hdv, hui or hur.
 */
using System;
using Monster.Engine;
using Monster.Physics.Bodies;
using Monster.Graphics;
using Monster.Gameplay.Objects;
using Monster.Scene;

namespace MonsterGenerated.Lua {
    internal partial class Bindings {
        private sealed partial class md {
            // Obstacle.TearOff API method
            internal unsafe int haw(nint state) {
                // The state parameter is never read here; every stack read and write goes through
                // haf.lua instead.
                try {
                    // Slot 1 holds the Obstacle the call applies to. Every member binding in this
                    // document reads its receiver from slot 1, typed by CheckObj<T>.
                    var par1 = haf.api.CheckObj<Obstacle>(haf.lua, 1);
                    // CheckVal gives an address that is cast to Vector2*, and dereferencing it
                    // copies the struct into a local. TearOff therefore gets its own copy, and
                    // this line does not touch the vector stored in slot 2.
                    var par2 = *(Microsoft.Xna.Framework.Vector2*) haf.api.CheckVal(haf.lua, 2);
                    // Boolean arguments are read with ToBoolean, not with a Check call, so this
                    // line applies no type check to slot 3.
                    var par3 = haf.lua.ToBoolean(3);
                    var ret = par1.TearOff(par2, par3);
                    // TearOff's result is not pushed; it is passed to SetObj for slot 4. A caller
                    // fills four slots, and 0 is returned because nothing new is left on the
                    // stack.
                    haf.api.SetObj(haf.lua, 4, ret);
                } catch(Exception e) { haf.HandleError(e); }
                // The count of 0 matches the SetObj path above: results of object type never raise
                // the return count in these bindings.
                return 0;
            } // endof haw()

            // Obstacle.ShotgunImpact API method
            internal unsafe int hax(nint state) {
                try {
                    var par1 = haf.api.CheckObj<Obstacle>(haf.lua, 1);
                    // Slots 2 and 3 are two independent Vector2 reads, each copied from its own
                    // CheckVal address, so passing one Lua vector twice gives two equal copies.
                    var par2 = *(Microsoft.Xna.Framework.Vector2*) haf.api.CheckVal(haf.lua, 2);
                    var par3 = *(Microsoft.Xna.Framework.Vector2*) haf.api.CheckVal(haf.lua, 3);
                    var par4 = haf.lua.ToBoolean(4);
                    // ShotgunImpact returns nothing, so unlike TearOff it needs no result slot.
                    // The call shape is receiver, vector, vector, flag in slots 1 to 4.
                    par1.ShotgunImpact(par2, par3, par4);
                } catch(Exception e) { haf.HandleError(e); }
                return 0;
            } // endof hax()

            // Obstacle.Update API method
            internal int hay(nint state) {
                try {
                    var par1 = haf.api.CheckObj<Obstacle>(haf.lua, 1);
                    // Update takes only the receiver, so the binding is one stack read followed by
                    // one call.
                    par1.Update();
                } catch(Exception e) { haf.HandleError(e); }
                return 0;
            } // endof hay()

            // Obstacle.Draw API method
            internal int haz(nint state) {
                try {
                    var par1 = haf.api.CheckObj<Obstacle>(haf.lua, 1);
                    var par2 = haf.api.CheckObj<BatchManager>(haf.lua, 2);
                    // CheckNumber's value is narrowed to float, so a Lua number such as 0.1
                    // reaches Draw as 0.1f, losing digits beyond float precision.
                    var par3 = (float) haf.lua.CheckNumber(3);
                    var par4 = (float) haf.lua.CheckNumber(4);
                    par1.Draw(par2, par3, par4);
                } catch(Exception e) { haf.HandleError(e); }
                return 0;
            } // endof haz()

            // Obstacle.DrawDebug API method
            internal int hba(nint state) {
                try {
                    // The local names are swapped against stack order: par2 is the Obstacle from
                    // slot 1 and par1 is the BatchManager from slot 2. Go by slot index, not by
                    // name.
                    var par2 = haf.api.CheckObj<Obstacle>(haf.lua, 1);
                    var par1 = haf.api.CheckObj<BatchManager>(haf.lua, 2);
                    par2.DrawDebug(par1);
                } catch(Exception e) { haf.HandleError(e); }
                return 0;
            } // endof hba()

            // Obstacle._Hurtable_ForceVulnerability API method
            internal int hbb(nint state) {
                try {
                    var par1 = haf.api.CheckObj<Obstacle>(haf.lua, 1);
                    // Only the receiver is read; _Hurtable_ForceVulnerability takes no arguments
                    // and returns nothing.
                    par1._Hurtable_ForceVulnerability();
                } catch(Exception e) { haf.HandleError(e); }
                return 0;
            } // endof hbb()

            // Obstacle._Hurtable_AbsorbsDamage API method
            internal int hbc(nint state) {
                try {
                    var par1 = haf.api.CheckObj<Obstacle>(haf.lua, 1);
                    // The integer in slot 2 is cast straight to HurtType. A C# enum cast accepts
                    // values with no named member, so any integer passes this line unchanged.
                    var par2 = (Monster.Engine.HurtType) haf.lua.CheckInteger(2);
                    var par3 = haf.api.CheckObj<Body>(haf.lua, 3);
                    var result = par1._Hurtable_AbsorbsDamage(par2, par3);
                    // The bool from _Hurtable_AbsorbsDamage is pushed, which is why this binding
                    // returns 1 rather than 0.
                    haf.lua.PushBoolean(result);
                } catch(Exception e) { haf.HandleError(e); }
                return 1;
            } // endof hbc()

            // Obstacle._Hurtable_Hurt API method
            internal unsafe int hbd(nint state) {
                try {
                    // Seven slots are read in a fixed order: receiver, HurtType integer,
                    // GameObject, number, two Vector2 values, then Body.
                    var par1 = haf.api.CheckObj<Obstacle>(haf.lua, 1);
                    var par2 = (Monster.Engine.HurtType) haf.lua.CheckInteger(2);
                    var par3 = haf.api.CheckObj<GameObject>(haf.lua, 3);
                    // Slot 4 goes through CheckNumber and a float cast, the same narrowing Draw
                    // applies to its two numbers.
                    var par4 = (float) haf.lua.CheckNumber(4);
                    var par5 = *(Microsoft.Xna.Framework.Vector2*) haf.api.CheckVal(haf.lua, 5);
                    var par6 = *(Microsoft.Xna.Framework.Vector2*) haf.api.CheckVal(haf.lua, 6);
                    // The Body in slot 7 is the last argument; the call below passes the locals in
                    // numeric order, which here matches slot order.
                    var par7 = haf.api.CheckObj<Body>(haf.lua, 7);
                    par1._Hurtable_Hurt(par2, par3, par4, par5, par6, par7);
                } catch(Exception e) { haf.HandleError(e); }
                return 0;
            } // endof hbd()

            // Obstacle.DamageTornOff API method
            internal int hbe(nint state) {
                try {
                    var par1 = haf.api.CheckObj<Obstacle>(haf.lua, 1);
                    // The (int) cast narrows whatever CheckInteger yields. In C#'s default
                    // unchecked context, a 64-bit value outside the int range keeps only its low
                    // 32 bits, so 4294967297 becomes 1.
                    var par2 = (int) haf.lua.CheckInteger(2);
                    par1.DamageTornOff(par2);
                } catch(Exception e) { haf.HandleError(e); }
                return 0;
            } // endof hbe()

            // Obstacle.GetMiddlePosition API method
            internal unsafe int hbf(nint state) {
                try {
                    var par1 = haf.api.CheckObj<Obstacle>(haf.lua, 1);
                    // The result is written through the address CheckVal gives for slot 2,
                    // overwriting the Vector2 the caller passed there. The caller supplies the
                    // vector to fill, and 0 is returned.
                    var val1 = par1.GetMiddlePosition();
                    *(Microsoft.Xna.Framework.Vector2*) haf.api.CheckVal(haf.lua, 2) = val1;
                } catch(Exception e) { haf.HandleError(e); }
                return 0;
            } // endof hbf()

            // Obstacle constructor
            internal int hbg(nint state) {
                try {
                    // metaIndex is filled by CheckMeta and then used as the index for SetObj on
                    // the value CheckMeta returns.
                    int metaIndex;
                    // The Obstacle comes from its parameterless constructor, so no Lua argument
                    // configures it here; setup happens through later calls.
                    haf.api.CheckMeta(haf.lua, 1, out metaIndex).SetObj(metaIndex, new Obstacle());
                } catch(Exception e) { haf.HandleError(e); }
                return 0;
            } // endof hbg()

            // Obstacle.Strength getter
            internal int hbh(nint state) {
                try {
                    var par1 = haf.api.CheckObj<Obstacle>(haf.lua, 1);
                    // Strength is pushed as an integer, and the getter returns 1 for that single
                    // value.
                    haf.lua.PushInteger(par1.Strength);
                } catch(Exception e) { haf.HandleError(e); }
                return 1;
            } // endof hbh()

            // Obstacle.IsTornOff getter
            internal int hbi(nint state) {
                try {
                    var par1 = haf.api.CheckObj<Obstacle>(haf.lua, 1);
                    // Getters in this class each read only the receiver and push one value.
                    haf.lua.PushBoolean(par1.IsTornOff);
                } catch(Exception e) { haf.HandleError(e); }
                return 1;
            } // endof hbi()

            // Obstacle.IsAtLeastDestroyed getter
            internal int hbj(nint state) {
                try {
                    var par1 = haf.api.CheckObj<Obstacle>(haf.lua, 1);
                    haf.lua.PushBoolean(par1.IsAtLeastDestroyed);
                } catch(Exception e) { haf.HandleError(e); }
                return 1;
            } // endof hbj()

            // Obstacle.Count getter
            internal int hbk(nint state) {
                try {
                    var par1 = haf.api.CheckObj<Obstacle>(haf.lua, 1);
                    // Count is read from the receiver and pushed with PushInteger, the same path
                    // as Strength.
                    haf.lua.PushInteger(par1.Count);
                } catch(Exception e) { haf.HandleError(e); }
                return 1;
            } // endof hbk()

            // Obstacle._Hurtable_IsStunned getter
            internal int hbl(nint state) {
                try {
                    var par1 = haf.api.CheckObj<Obstacle>(haf.lua, 1);
                    haf.lua.PushBoolean(par1._Hurtable_IsStunned);
                } catch(Exception e) { haf.HandleError(e); }
                return 1;
            } // endof hbl()

            // Obstacle._Hurtable_IsDead getter
            internal int hbm(nint state) {
                try {
                    var par1 = haf.api.CheckObj<Obstacle>(haf.lua, 1);
                    haf.lua.PushBoolean(par1._Hurtable_IsDead);
                } catch(Exception e) { haf.HandleError(e); }
                return 1;
            } // endof hbm()

            // Obstacle._Material_GetMaterial getter
            internal int hbn(nint state) {
                try {
                    var par1 = haf.api.CheckObj<Obstacle>(haf.lua, 1);
                    // _Material_GetMaterial is cast to uint before PushInteger, so Lua receives
                    // the numeric value of what it returns, not a name.
                    haf.lua.PushInteger((uint) par1._Material_GetMaterial);
                } catch(Exception e) { haf.HandleError(e); }
                return 1;
            } // endof hbn()

        } // endof md

        /// <summary>
        /// Holds the PlainDoor bindings. Each one reaches the Lua handle, the api helper and
        /// HandleError through hdv.
        /// </summary>
        private sealed class mk {
            /// <summary>
            /// metaObj is public and assigned nowhere in this class; hdw hands it back as is.
            /// </summary>
            public Monster.Engine.LuaApi.LuaMeta metaObj;
            /// <summary>
            /// Every method below dereferences hdv, so it has to be set before any binding here is
            /// called.
            /// </summary>
            public Bindings hdv;

            internal Monster.Engine.LuaApi.LuaMeta hdw() {
                return metaObj;
            } // endof hdw()

            // PlainDoor.CreateParentObjectSystem API method
            internal int hdx(nint state) {
                try {
                    // par3 is the PlainDoor in slot 1. The locals are numbered in the member's
                    // parameter order with the receiver last, so CreateParentObjectSystem(par1,
                    // par2) takes slot 2, then slot 3.
                    var par3 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    var par1 = hdv.api.CheckObj<GameSystem>(hdv.lua, 2);
                    // Slot 3 is cast to uint, so a negative Lua integer wraps around instead of
                    // being rejected here.
                    var par2 = (uint) hdv.lua.CheckInteger(3);
                    var result = par3.CreateParentObjectSystem(par1, par2);
                    // As with TearOff, the result goes to slot 4 through SetObj and is not pushed.
                    hdv.api.SetObj(hdv.lua, 4, result);
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof hdx()

            // PlainDoor.CanAIInteract API method
            internal int hdy(nint state) {
                try {
                    var par2 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    var par1 = hdv.api.CheckObj<GameObject>(hdv.lua, 2);
                    var result = par2.CanAIInteract(par1);
                    // CanAIInteract's bool is the single pushed value, hence the return of 1.
                    hdv.lua.PushBoolean(result);
                } catch(Exception e) { hdv.HandleError(e); }
                return 1;
            } // endof hdy()

            // PlainDoor.GetSideDistance API method
            internal unsafe int hdz(nint state) {
                try {
                    var par2 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    // The Vector2 argument is copied from slot 2; GetSideDistance's numeric result
                    // is then pushed, unlike the vector results that are written back into slots.
                    var par1 = *(Microsoft.Xna.Framework.Vector2*) hdv.api.CheckVal(hdv.lua, 2);
                    var result = par2.GetSideDistance(par1);
                    hdv.lua.PushNumber(result);
                } catch(Exception e) { hdv.HandleError(e); }
                return 1;
            } // endof hdz()

            // PlainDoor.InitializeForLoad API method
            internal int hea(nint state) {
                try {
                    var par2 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    // InitializeForLoad takes a GameSystem from slot 2 and returns nothing, so
                    // nothing is pushed.
                    var par1 = hdv.api.CheckObj<GameSystem>(hdv.lua, 2);
                    par2.InitializeForLoad(par1);
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof hea()

            // PlainDoor.Initialize API method
            internal unsafe int heb(nint state) {
                try {
                    // Six slots are inputs: door, GameSystem, Chamber, Vector2, int and flag. Slot
                    // 7 then receives Initialize's result through SetObj.
                    var par6 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    var par1 = hdv.api.CheckObj<GameSystem>(hdv.lua, 2);
                    var par2 = hdv.api.CheckObj<Chamber>(hdv.lua, 3);
                    var par3 = *(Microsoft.Xna.Framework.Vector2*) hdv.api.CheckVal(hdv.lua, 4);
                    // The (int) cast narrows slot 5 in the same way as DamageTornOff's argument.
                    var par4 = (int) hdv.lua.CheckInteger(5);
                    var par5 = hdv.lua.ToBoolean(6);
                    var ret = par6.Initialize(par1, par2, par3, par4, par5);
                    hdv.api.SetObj(hdv.lua, 7, ret);
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof heb()

            // PlainDoor.UnattachByTentacleVortex API method
            internal unsafe int hec(nint state) {
                try {
                    var par4 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    // The full name is needed here. A bare Monster would resolve to the top-level
                    // Monster namespace before the type imported by the using directive.
                    var par1 = hdv.api.CheckObj<Monster.Gameplay.Objects.Monster>(hdv.lua, 2);
                    var par2 = *(Microsoft.Xna.Framework.Vector2*) hdv.api.CheckVal(hdv.lua, 3);
                    var par3 = hdv.api.CheckObj<Body>(hdv.lua, 4);
                    // The locals are passed in parameter order: monster, vector, body, taken from
                    // slots 2, 3 and 4.
                    par4.UnattachByTentacleVortex(par1, par2, par3);
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof hec()

            // PlainDoor.Close API method
            internal int hed(nint state) {
                try {
                    var par4 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    var par1 = hdv.api.CheckObj<GameObject>(hdv.lua, 2);
                    var par2 = (float) hdv.lua.CheckNumber(3);
                    // The boolean in slot 4 is read with ToBoolean after the float in slot 3;
                    // Close takes three arguments besides the receiver.
                    var par3 = hdv.lua.ToBoolean(4);
                    par4.Close(par1, par2, par3);
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof hed()

            // PlainDoor.Open API method
            internal int hee(nint state) {
                try {
                    var par3 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    var par1 = hdv.api.CheckObj<GameObject>(hdv.lua, 2);
                    var par2 = (float) hdv.lua.CheckNumber(3);
                    // Open mirrors Close without the trailing flag, so its call uses slots 1 to 3.
                    par3.Open(par1, par2);
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof hee()

            // PlainDoor.Update API method
            internal int hef(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    // PlainDoor.Update, like Obstacle.Update, needs only the receiver.
                    par1.Update();
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof hef()

            // PlainDoor.Draw API method
            internal int heg(nint state) {
                try {
                    var par2 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    var par1 = hdv.api.CheckObj<BatchManager>(hdv.lua, 2);
                    // PlainDoor.Draw takes only the BatchManager, unlike Obstacle.Draw, which also
                    // needs two numbers.
                    par2.Draw(par1);
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof heg()

            // PlainDoor.DrawForeground API method
            internal int heh(nint state) {
                try {
                    var par2 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    var par1 = hdv.api.CheckObj<BatchManager>(hdv.lua, 2);
                    // DrawForeground uses the same two-slot layout as Draw.
                    par2.DrawForeground(par1);
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof heh()

            // PlainDoor._Interactive_OnStartInteraction API method
            internal int hei(nint state) {
                try {
                    var par3 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    // The interaction start and stop bindings both read a MonsterNode from slot 2
                    // and a Body from slot 3, so one argument list serves both calls.
                    var par1 = hdv.api.CheckObj<MonsterNode>(hdv.lua, 2);
                    var par2 = hdv.api.CheckObj<Body>(hdv.lua, 3);
                    par3._Interactive_OnStartInteraction(par1, par2);
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof hei()

            // PlainDoor._Interactive_OnStopInteraction API method
            internal int hej(nint state) {
                try {
                    var par3 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    var par1 = hdv.api.CheckObj<MonsterNode>(hdv.lua, 2);
                    var par2 = hdv.api.CheckObj<Body>(hdv.lua, 3);
                    // This is the stop counterpart of the binding above, with the same slot
                    // layout.
                    par3._Interactive_OnStopInteraction(par1, par2);
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof hej()

            // PlainDoor.Destroy API method
            internal unsafe int hek(nint state) {
                try {
                    var par3 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    var par1 = hdv.api.CheckObj<Body>(hdv.lua, 2);
                    var par2 = *(Microsoft.Xna.Framework.Vector2*) hdv.api.CheckVal(hdv.lua, 3);
                    // Destroy's result is stored at slot 4 through SetObj. The Body and Vector2
                    // inputs occupy slots 2 and 3.
                    var result = par3.Destroy(par1, par2);
                    hdv.api.SetObj(hdv.lua, 4, result);
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof hek()

            // PlainDoor._Hurtable_ForceVulnerability API method
            internal int hel(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    // The receiver is the only argument; nothing is returned or pushed.
                    par1._Hurtable_ForceVulnerability();
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof hel()

            // PlainDoor._Hurtable_AbsorbsDamage API method
            internal int hem(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    // The same unchecked HurtType cast as the Obstacle binding, so any integer is
                    // accepted here.
                    var par2 = (Monster.Engine.HurtType) hdv.lua.CheckInteger(2);
                    var par3 = hdv.api.CheckObj<Body>(hdv.lua, 3);
                    var result = par1._Hurtable_AbsorbsDamage(par2, par3);
                    hdv.lua.PushBoolean(result);
                } catch(Exception e) { hdv.HandleError(e); }
                return 1;
            } // endof hem()

            // PlainDoor._Hurtable_Hurt API method
            internal unsafe int hen(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    var par2 = (Monster.Engine.HurtType) hdv.lua.CheckInteger(2);
                    var par3 = hdv.api.CheckObj<GameObject>(hdv.lua, 3);
                    var par4 = (float) hdv.lua.CheckNumber(4);
                    var par5 = *(Microsoft.Xna.Framework.Vector2*) hdv.api.CheckVal(hdv.lua, 5);
                    var par6 = *(Microsoft.Xna.Framework.Vector2*) hdv.api.CheckVal(hdv.lua, 6);
                    var par7 = hdv.api.CheckObj<Body>(hdv.lua, 7);
                    // The slot layout is identical to Obstacle's _Hurtable_Hurt binding, so a Lua
                    // caller can use the same argument list for either type.
                    par1._Hurtable_Hurt(par2, par3, par4, par5, par6, par7);
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof hen()

            // PlainDoor constructor
            internal int heo(nint state) {
                try {
                    int metaIndex;
                    // Built with PlainDoor's parameterless constructor and stored at the index
                    // CheckMeta reports, exactly as Obstacle's constructor binding does.
                    hdv.api.CheckMeta(hdv.lua, 1, out metaIndex).SetObj(metaIndex, new PlainDoor());
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof heo()

            // PlainDoor._Material_GetMaterial getter
            internal int hep(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    // The material value is cast to uint and pushed as an integer, matching the
                    // Obstacle getter.
                    hdv.lua.PushInteger((uint) par1._Material_GetMaterial);
                } catch(Exception e) { hdv.HandleError(e); }
                return 1;
            } // endof hep()

            // PlainDoor.Strength getter
            internal int heq(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    // Strength is pushed as an integer with one return value.
                    hdv.lua.PushInteger(par1.Strength);
                } catch(Exception e) { hdv.HandleError(e); }
                return 1;
            } // endof heq()

            // PlainDoor._Interactive_DisablesCloak getter
            internal int her(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    hdv.lua.PushBoolean(par1._Interactive_DisablesCloak);
                } catch(Exception e) { hdv.HandleError(e); }
                return 1;
            } // endof her()

            // PlainDoor.CanInteract getter
            internal int hes(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    // CanInteract and _Interactive_CanInteract are separate members, and each has
                    // its own binding.
                    hdv.lua.PushBoolean(par1.CanInteract);
                } catch(Exception e) { hdv.HandleError(e); }
                return 1;
            } // endof hes()

            // PlainDoor._Interactive_CanInteractWithCobweb getter
            internal int het(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    // The cobweb interaction flag is pushed as a single boolean.
                    hdv.lua.PushBoolean(par1._Interactive_CanInteractWithCobweb);
                } catch(Exception e) { hdv.HandleError(e); }
                return 1;
            } // endof het()

            // PlainDoor._Interactive_CanInteract getter
            internal int heu(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    hdv.lua.PushBoolean(par1._Interactive_CanInteract);
                } catch(Exception e) { hdv.HandleError(e); }
                return 1;
            } // endof heu()

            // PlainDoor.CanBeLocked getter
            internal int hev(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    // CanBeLocked, read here, differs only in case from canBeLocked, which the
                    // setter and getter at the end of this class read and write.
                    hdv.lua.PushBoolean(par1.CanBeLocked);
                } catch(Exception e) { hdv.HandleError(e); }
                return 1;
            } // endof hev()

            // PlainDoor.Position getter
            internal unsafe int hew(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    // Position is copied and then written through slot 2's CheckVal address. This
                    // getter therefore returns 0, because the value is not pushed.
                    var val1 = par1.Position;
                    *(Microsoft.Xna.Framework.Vector2*) hdv.api.CheckVal(hdv.lua, 2) = val1;
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof hew()

            // PlainDoor._Hurtable_IsDead getter
            internal int hex(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    // The dead flag is pushed as one boolean.
                    hdv.lua.PushBoolean(par1._Hurtable_IsDead);
                } catch(Exception e) { hdv.HandleError(e); }
                return 1;
            } // endof hex()

            // PlainDoor._Hurtable_IsStunned getter
            internal int hey(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    hdv.lua.PushBoolean(par1._Hurtable_IsStunned);
                } catch(Exception e) { hdv.HandleError(e); }
                return 1;
            } // endof hey()

            // PlainDoor.isOpened setter
            internal int hez(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    // The value from slot 2 is assigned to isOpened directly; this binding makes
                    // no call to Open or Close.
                    par1.isOpened = hdv.lua.ToBoolean(2);
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof hez()

            // PlainDoor.isOpened getter
            internal int hfa(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    hdv.lua.PushBoolean(par1.isOpened);
                } catch(Exception e) { hdv.HandleError(e); }
                return 1;
            } // endof hfa()

            // PlainDoor.isLocked setter
            internal int hfb(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    // isLocked is assigned straight from slot 2 through ToBoolean, with no type
                    // check on that slot.
                    par1.isLocked = hdv.lua.ToBoolean(2);
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof hfb()

            // PlainDoor.isLocked getter
            internal int hfc(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    hdv.lua.PushBoolean(par1.isLocked);
                } catch(Exception e) { hdv.HandleError(e); }
                return 1;
            } // endof hfc()

            // PlainDoor.isLockedForAI setter
            internal int hfd(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    // isLockedForAI is set independently of isLocked; each has its own setter and
                    // getter pair.
                    par1.isLockedForAI = hdv.lua.ToBoolean(2);
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof hfd()

            // PlainDoor.isLockedForAI getter
            internal int hfe(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    hdv.lua.PushBoolean(par1.isLockedForAI);
                } catch(Exception e) { hdv.HandleError(e); }
                return 1;
            } // endof hfe()

            // PlainDoor.canBeLocked setter
            internal int hff(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    // This writes canBeLocked, not the CanBeLocked member that hev reads.
                    par1.canBeLocked = hdv.lua.ToBoolean(2);
                } catch(Exception e) { hdv.HandleError(e); }
                return 0;
            } // endof hff()

            // PlainDoor.canBeLocked getter
            internal int hfg(nint state) {
                try {
                    var par1 = hdv.api.CheckObj<PlainDoor>(hdv.lua, 1);
                    hdv.lua.PushBoolean(par1.canBeLocked);
                } catch(Exception e) { hdv.HandleError(e); }
                return 1;
            } // endof hfg()

        } // endof mk

        /// <summary>
        /// Holds three constant getters. None of them reads the stack; each pushes a fixed literal
        /// and returns 1.
        /// </summary>
        private sealed class nk {
            public Monster.Engine.LuaApi.LuaMeta metaObj;
            public Bindings hui;

            /// <summary>
            /// Like hdw, this returns metaObj unchanged.
            /// </summary>
            internal Monster.Engine.LuaApi.LuaMeta huj() {
                return metaObj;
            } // endof huj()

            // constant getter
            internal int huk(nint state) {
                try {
                    // 240 is pushed through PushInteger as a long literal.
                    hui.lua.PushInteger(240L);
                } catch(Exception e) { hui.HandleError(e); }
                return 1;
            } // endof huk()

            // constant getter
            internal int hul(nint state) {
                try {
                    // 24 goes through PushNumber as a double, so these two constants reach Lua
                    // through different push calls.
                    hui.lua.PushNumber(24d);
                } catch(Exception e) { hui.HandleError(e); }
                return 1;
            } // endof hul()

            // constant getter
            internal int hum(nint state) {
                try {
                    // This literal is fixed and is not computed from the two constants above, so
                    // changing either of them leaves it as written.
                    hui.lua.PushNumber(0.004166666883975267);
                } catch(Exception e) { hui.HandleError(e); }
                return 1;
            } // endof hum()

        } // endof nk

        private sealed partial class nm {
            /// <summary>
            /// metaObj is public and assigned nowhere in nm; hus returns it as is.
            /// </summary>
            public Monster.Engine.LuaApi.LuaMeta metaObj;
            /// <summary>
            /// Every nm binding dereferences hur for the Lua handle, the api helper and
            /// HandleError.
            /// </summary>
            public Bindings hur;

            internal Monster.Engine.LuaApi.LuaMeta hus() {
                return metaObj;
            } // endof hus()

            // MonsterNode.Interpolate API method
            internal unsafe int hut(nint state) {
                try {
                    var par2 = hur.api.CheckObj<MonsterNode>(hur.lua, 1);
                    // Slot 2 is narrowed to float. The Vector2 result is then written through slot
                    // 3's address, which the caller must fill beforehand.
                    var par1 = (float) hur.lua.CheckNumber(2);
                    var result = par2.Interpolate(par1);
                    *(Microsoft.Xna.Framework.Vector2*) hur.api.CheckVal(hur.lua, 3) = result;
                } catch(Exception e) { hur.HandleError(e); }
                return 0;
            } // endof hut()

            // MonsterNode._Followable_JammerPosition API method
            internal unsafe int huu(nint state) {
                try {
                    var par2 = hur.api.CheckObj<MonsterNode>(hur.lua, 1);
                    var par1 = (float) hur.lua.CheckNumber(2);
                    // This has the same shape as Interpolate: a float from slot 2 and a Vector2
                    // result written into slot 3.
                    var result = par2._Followable_JammerPosition(par1);
                    *(Microsoft.Xna.Framework.Vector2*) hur.api.CheckVal(hur.lua, 3) = result;
                } catch(Exception e) { hur.HandleError(e); }
                return 0;
            } // endof huu()

            // MonsterNode._Followable_Position API method
            internal unsafe int huv(nint state) {
                try {
                    var par2 = hur.api.CheckObj<MonsterNode>(hur.lua, 1);
                    var par1 = (float) hur.lua.CheckNumber(2);
                    // _Followable_Position also writes its result into slot 3 and returns 0.
                    var result = par2._Followable_Position(par1);
                    *(Microsoft.Xna.Framework.Vector2*) hur.api.CheckVal(hur.lua, 3) = result;
                } catch(Exception e) { hur.HandleError(e); }
                return 0;
            } // endof huv()

            // MonsterNode._Camouflage_BypassInvisibility API method
            internal int huw(nint state) {
                try {
                    var par2 = hur.api.CheckObj<MonsterNode>(hur.lua, 1);
                    // The flag in slot 2 is read with ToBoolean and gets no type check here.
                    var par1 = hur.lua.ToBoolean(2);
                    par2._Camouflage_BypassInvisibility(par1);
                } catch(Exception e) { hur.HandleError(e); }
                return 0;
            } // endof huw()

            // MonsterNode.InitializeForLoad API method
            internal int hux(nint state) {
                try {
                    var par2 = hur.api.CheckObj<MonsterNode>(hur.lua, 1);
                    var par1 = hur.api.CheckObj<GameSystem>(hur.lua, 2);
                    // InitializeForLoad takes a GameSystem from slot 2 and returns nothing.
                    par2.InitializeForLoad(par1);
                } catch(Exception e) { hur.HandleError(e); }
                return 0;
            } // endof hux()

            // MonsterNode.Die API method
            internal int huy(nint state) {
                try {
                    var par1 = hur.api.CheckObj<MonsterNode>(hur.lua, 1);
                    // Die takes only the receiver.
                    par1.Die();
                } catch(Exception e) { hur.HandleError(e); }
                return 0;
            } // endof huy()

            // MonsterNode.UpdateClassAppearance API method
            internal int huz(nint state) {
                try {
                    var par2 = hur.api.CheckObj<MonsterNode>(hur.lua, 1);
                    // The integer is cast straight to MonsterClass, so values with no named member
                    // pass through unchanged, as with HurtType.
                    var par1 = (Monster.Gameplay.Objects.MonsterClass) hur.lua.CheckInteger(2);
                    par2.UpdateClassAppearance(par1);
                } catch(Exception e) { hur.HandleError(e); }
                return 0;
            } // endof huz()

            // MonsterNode.Initialize API method
            internal unsafe int hva(nint state) {
                try {
                    var par4 = hur.api.CheckObj<MonsterNode>(hur.lua, 1);
                    var par1 = hur.api.CheckObj<GameSystem>(hur.lua, 2);
                    var par2 = *(Microsoft.Xna.Framework.Vector2*) hur.api.CheckVal(hur.lua, 3);
                    var par3 = (int) hur.lua.CheckInteger(4);
                    // Initialize reads slots 2 to 4, then its result is stored at slot 5 through
                    // SetObj.
                    var ret = par4.Initialize(par1, par2, par3);
                    hur.api.SetObj(hur.lua, 5, ret);
                } catch(Exception e) { hur.HandleError(e); }
                return 0;
            } // endof hva()

            // MonsterNode.ResetAllTentacles API method
            internal int hvb(nint state) {
                try {
                    var par1 = hur.api.CheckObj<MonsterNode>(hur.lua, 1);
                    // ResetAllTentacles takes only the receiver and returns nothing, so the count
                    // is 0.
                    par1.ResetAllTentacles();
                } catch(Exception e) { hur.HandleError(e); }
                return 0;
            } // endof hvb()

        } // endof nm

    } // endof Bindings
} // endof MonsterGenerated.Lua
