using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection.Emit;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using StackValue = KeraLua.LuaValue;
using LuaState = KeraLua.Lua;
using LuaDebug = KeraLua.LuaDebug;
using LuaRegister = KeraLua.LuaRegister;

using Monster.Engine;
using Monster.Physics;
using Monster.Gameplay.Objects;

using static Monster.Lua.LuaCommon;

using Monster.Physics.Bodies;
using static Monster.Gameplay.Objects.TransientEffects.BlastDebrisVFX;

#if !poop
namespace MonsterGenerated.Lua
{
    internal unsafe partial class Bindings
    {
        sealed partial class ui
        {
            internal unsafe int NewFromCombinationAndKey(IntPtr state)
            {
                try
                {
                    int __index_0;
                    Monster.Engine.LuaApi.LuaMeta meta_0 = lbz.api.CheckMeta(lbz.lua, 1 , out __index_0);
                    Monster.Engine.Input.KeyCombinationValue __param_1 = *(Monster.Engine.Input.KeyCombinationValue*)lbz.api.CheckVal(lbz.lua, 2);
                    Monster.Engine.Input.GameKeyCode __param_2 = (Monster.Engine.Input.GameKeyCode)lbz.lua.CheckInteger(3);

                    *(Monster.Engine.Input.KeyCombinationValue*)meta_0.GetVal(__index_0) = new Monster.Engine.Input.KeyCombinationValue(__param_1 , __param_2);
                }
                catch (Exception ex)
                {
                    lbz.HandleError(ex);
                }

                return 0;
            }

            internal unsafe int NewFromKeys(IntPtr state)
            {
                try
                {
                    int __index_0;
                    Monster.Engine.LuaApi.LuaMeta meta_0 = lbz.api.CheckMeta(lbz.lua, 1 , out __index_0);
                    Monster.Engine.Input.GameKeyCode[] __lua_1 = lbz.api.CheckObj<Monster.Engine.Input.GameKeyCode[]>(lbz.lua, 2);
                    int __count_2 = (int)lbz.lua.CheckInteger(3);
                    
                    *(Monster.Engine.Input.KeyCombinationValue*)meta_0.GetVal(__index_0) = new Monster.Engine.Input.KeyCombinationValue(__lua_1 , __count_2);
                }
                catch (Exception ex)
                {
                    lbz.HandleError(ex);
                }

                return 0;
            }

            internal unsafe int GetIndex(IntPtr state)
            {
                try
                {
                    Monster.Engine.Input.KeyCombinationValue* this_arg = (Monster.Engine.Input.KeyCombinationValue*)lbz.api.CheckVal(lbz.lua , 1);
                    int index = (int)lbz.lua.CheckInteger(2);
                    lbz.lua.PushInteger((uint)((*this_arg)[index]));
                }
                catch (Exception ex)
                {
                    lbz.HandleError(ex);
                }

                return 1;
            }

            internal unsafe int GetKey0(IntPtr state)
            {
                try
                {
                    Monster.Engine.Input.KeyCombinationValue* this_arg = (Monster.Engine.Input.KeyCombinationValue*)lbz.api.CheckVal(lbz.lua , 1);
                    lbz.lua.PushInteger((uint)(this_arg->key0));
                }
                catch (Exception ex)
                {
                    lbz.HandleError(ex);
                }

                return 1;
            }

            internal unsafe int GetKey1(IntPtr state)
            {
                try
                {
                    Monster.Engine.Input.KeyCombinationValue* this_arg = (Monster.Engine.Input.KeyCombinationValue*)lbz.api.CheckVal(lbz.lua , 1);
                    lbz.lua.PushInteger((uint)(this_arg->key1));
                }
                catch (Exception ex)
                {
                    lbz.HandleError(ex);
                }

                return 1;
            }

            internal unsafe int GetCount(IntPtr state)
            {
                try
                {
                    Monster.Engine.Input.KeyCombinationValue* this_arg = (Monster.Engine.Input.KeyCombinationValue*)lbz.api.CheckVal(lbz.lua , 1);
                    lbz.lua.PushInteger(this_arg->count);
                }
                catch (Exception ex)
                {
                    lbz.HandleError(ex);
                }

                return 1;
            }

            internal int GetMaxKeys(IntPtr state)
            {
                try
                {
                    lbz.lua.PushInteger(Monster.Engine.Input.KeyCombinationValue.MaxKeys);
                }
                catch (Exception ex)
                {
                    lbz.HandleError(ex);
                }

                return 1;
            }
        }

        sealed class CombinationNodePathBindings
        {
            public LuaApi.LuaMeta metaObj = default!;
            public Bindings bindings = default!;

            internal LuaApi.LuaMeta GetMeta()
            {
                return this.metaObj;
            }

            internal unsafe int Get(IntPtr state)
            {
                try
                {
                    Monster.Engine.Input.GameKeyCode __code_1 = (Monster.Engine.Input.GameKeyCode)bindings.lua.CheckInteger(1);
                    int __level_2 = (int)bindings.lua.CheckInteger(2);
                    Monster.Engine.Input.CombinationNodePath __result_0 = Monster.Engine.Input.CombinationNodePath.Get(__code_1 , __level_2);
                    *(Monster.Engine.Input.CombinationNodePath*)bindings.api.CheckVal(bindings.lua, 3) = __result_0;
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal unsafe int New(IntPtr state)
            {
                try
                {
                    int __index_0;
                    Monster.Engine.LuaApi.LuaMeta meta_0 = bindings.api.CheckMeta(bindings.lua, 1 , out __index_0);
                    Monster.Engine.Input.GameKeyCode __param_1 = (Monster.Engine.Input.GameKeyCode)bindings.lua.CheckInteger(2);
                    int __param_2 = (int)bindings.lua.CheckInteger(3);

                    *(Monster.Engine.Input.CombinationNodePath*)meta_0.GetVal(__index_0) = new Monster.Engine.Input.CombinationNodePath(__param_1 , __param_2);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal unsafe int SetCode(IntPtr state)
            {
                try
                {
                    Monster.Engine.Input.CombinationNodePath* this_arg = (Monster.Engine.Input.CombinationNodePath*)bindings.api.CheckVal(bindings.lua , 1);
                    this_arg->code = (Monster.Engine.Input.GameKeyCode)bindings.lua.CheckInteger(2);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal unsafe int GetCode(IntPtr state)
            {
                try
                {
                    Monster.Engine.Input.CombinationNodePath* this_arg = (Monster.Engine.Input.CombinationNodePath*)bindings.api.CheckVal(bindings.lua , 1);
                    bindings.lua.PushInteger((uint)(this_arg->code));
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 1;
            }

            internal unsafe int SetLevel(IntPtr state)
            {
                try
                {
                    Monster.Engine.Input.CombinationNodePath* this_arg = (Monster.Engine.Input.CombinationNodePath*)bindings.api.CheckVal(bindings.lua , 1);
                    this_arg->level = (int)bindings.lua.CheckInteger(2);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal unsafe int GetLevel(IntPtr state)
            {
                try
                {
                    Monster.Engine.Input.CombinationNodePath* this_arg = (Monster.Engine.Input.CombinationNodePath*)bindings.api.CheckVal(bindings.lua , 1);
                    bindings.lua.PushInteger(this_arg->level);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 1;
            }
        }

        sealed class VibrationCurvesBindings
        {
            public LuaApi.LuaMeta metaObj = default!;
            public Bindings bindings = default!;

            internal LuaApi.LuaMeta GetMeta()
            {
                return this.metaObj;
            }

            internal int GetGrab(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.grab);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetCobweb(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.cobweb);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetCobwebCapture(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.cobwebCapture);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetWiggling(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.wiggling);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetEating(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.eating);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetDecapitation(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.decapitation);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetLightBending(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.lightBending);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetLightBendingOff(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.lightBendingOff);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetSpikeArmor(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.spikeArmor);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetSpikeArmorOff(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.spikeArmorOff);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetSpikeArmorImpale(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.spikeArmorImpale);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetKeratosis(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.keratosis);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetKeratosisOff(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.keratosisOff);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetHurt(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.hurt);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetDash(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.dash);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetDashNoTarget(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.dashNoTarget);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetTentacleVortex(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.tentacleVortex);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetTentacleVortexReturn(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.tentacleVortexReturn);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetExplosion(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.explosion);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetUpgrade(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.upgrade);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetImpersonationLaunch(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.impersonationLaunch);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetImpersonation(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.impersonation);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetShoot(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.shoot);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetTaserShoot(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.taserShoot);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetFlamethrowerShoot(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.flamethrowerShoot);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetTest(IntPtr state)
            {
                try
                {
                    bindings.api.SetObj(bindings.lua, 1 , Monster.Engine.Input.VibrationCurves.test);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }
        }

        sealed class CollisionRoutinesBindings
        {
            public LuaApi.LuaMeta metaObj = default!;
            public Bindings bindings = default!;

            internal LuaApi.LuaMeta GetMeta()
            {
                return this.metaObj;
            }

            internal int ProcessWallCollision(IntPtr state)
            {
                try
                {
                    Monster.Physics.Bodies.Body __body_1 = bindings.api.CheckObj<Monster.Physics.Bodies.Body>(bindings.lua , 1);
                    System.Collections.Generic.List<Monster.Physics.StaticWallCollider> __localWalls_2 = bindings.api.CheckObj<System.Collections.Generic.List<Monster.Physics.StaticWallCollider>>(bindings.lua , 2);
                    System.Collections.Generic.List<Monster.Physics.Bodies.WallCollision> __outResults_3 = bindings.api.CheckObj<System.Collections.Generic.List<Monster.Physics.Bodies.WallCollision>>(bindings.lua , 3);
                    System.Collections.Generic.List<Monster.Physics.Bodies.WallCollision> __outCornerResults_4 = bindings.api.CheckObj<System.Collections.Generic.List<Monster.Physics.Bodies.WallCollision>>(bindings.lua , 4);
                    bool __result_0 = Monster.Physics.Bodies.Body.CollisionRoutines.ProcessWallCollision(__body_1 , __localWalls_2 , __outResults_3 , __outCornerResults_4);
                    bindings.lua.PushBoolean(__result_0);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 1;
            }
        }

        sealed class CorpsePartBindings
        {
            public LuaApi.LuaMeta metaObj = default!;
            public Bindings bindings = default!;

            internal LuaApi.LuaMeta GetMeta()
            {
                return this.metaObj;
            }

            internal unsafe int FollowableJammerPosition(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_4 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    float __deltaTime_1 = (float)bindings.lua.CheckNumber(2);
                    Vector2 __result_0 = __this_4._Followable_JammerPosition(__deltaTime_1);
                    *(Microsoft.Xna.Framework.Vector2*)bindings.api.CheckVal(bindings.lua , 3) = __result_0;
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal unsafe int FollowablePosition(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_4 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    float __dt_1 = (float)bindings.lua.CheckNumber(2);
                    Vector2 __result_0 = __this_4._Followable_Position(__dt_1);
                    *(Microsoft.Xna.Framework.Vector2*)bindings.api.CheckVal(bindings.lua , 3) = __result_0;
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int HurtableAbsorbsDamage(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_5 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    Monster.Engine.HurtType __type_1 = (Monster.Engine.HurtType)bindings.lua.CheckInteger(2);
                    Monster.Physics.Bodies.Body __impaleBody_2 = bindings.api.CheckObj<Monster.Physics.Bodies.Body>(bindings.lua , 3);
                    bool __result_0 = __this_5._Hurtable_AbsorbsDamage(__type_1, __impaleBody_2);
                    bindings.lua.PushBoolean(__result_0);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 1;
            }

            internal unsafe int ImpaleableGetClosestPart(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_4 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    Vector2 __point_1 = *(Microsoft.Xna.Framework.Vector2*)bindings.api.CheckVal(bindings.lua , 2);
                    Monster.Physics.Bodies.Body __result_0 = __this_4._Impaleable_GetClosestPart(__point_1);
                    bindings.api.SetObj(bindings.lua, 3 , __result_0);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal unsafe int ImpaleableGetImpalementNormal(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_4 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    Monster.Physics.Bodies.Body __bodyToImpale_1 = bindings.api.CheckObj<Monster.Physics.Bodies.Body>(bindings.lua , 2);
                    Vector2 __result_0 = __this_4._Impaleable_GetImpalementNormal(__bodyToImpale_1);
                    *(Microsoft.Xna.Framework.Vector2*)bindings.api.CheckVal(bindings.lua , 3) = __result_0;
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal unsafe int ImpaleableGetImpalementPosition(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_7 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    float __deltaT_1 = (float)bindings.lua.CheckNumber(2);
                    Monster.Physics.Bodies.Body __bodyToImpale_2 = bindings.api.CheckObj<Monster.Physics.Bodies.Body>(bindings.lua , 3);
                    Vector2 __result_0 = __this_7._Impaleable_GetImpalementPosition(__deltaT_1 , __bodyToImpale_2);
                    *(Microsoft.Xna.Framework.Vector2*)bindings.api.CheckVal(bindings.lua , 4) = __result_0;
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal unsafe int HoldableHold(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_10 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    Monster.Physics.Bodies.Body __holdBody_1 = bindings.api.CheckObj<Monster.Physics.Bodies.Body>(bindings.lua , 2);
                    Monster.Engine.GameObject __sourceObject_2 = bindings.api.CheckObj<Monster.Engine.GameObject>(bindings.lua , 3);
                    Vector2 __holdPos_3 = *(Microsoft.Xna.Framework.Vector2*)bindings.api.CheckVal(bindings.lua , 4);
                    Vector2 __posInBody_4 = *(Microsoft.Xna.Framework.Vector2*)bindings.api.CheckVal(bindings.lua , 5);
                    Monster.Engine.HoldType __type_5 = (Monster.Engine.HoldType)bindings.lua.CheckInteger(6);
                    float __holdTime_6 = (float)bindings.lua.CheckNumber(7);
                    Monster.Physics.Bodies.Body __result_0 = __this_10._Holdable_Hold(__holdBody_1, __sourceObject_2, __holdPos_3, __posInBody_4, __type_5, __holdTime_6);
                    bindings.api.SetObj(bindings.lua, 8 , __result_0);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int HurtableForceVulnerability(IntPtr state)
            {
                try
                {
                    bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1)._Hurtable_ForceVulnerability();
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal unsafe int HurtableHurt(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_11 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    Monster.Engine.HurtType __type_1 = (Monster.Engine.HurtType)bindings.lua.CheckInteger(2);
                    Monster.Engine.GameObject __sourceObject_2 = bindings.api.CheckObj<Monster.Engine.GameObject>(bindings.lua , 3);
                    float __damage_3 = (float)bindings.lua.CheckNumber(4);
                    Vector2 __pos_4 = *(Microsoft.Xna.Framework.Vector2*)bindings.api.CheckVal(bindings.lua , 5);
                    Vector2 __vel_5 = *(Microsoft.Xna.Framework.Vector2*)bindings.api.CheckVal(bindings.lua , 6);
                    Monster.Physics.Bodies.Body __impaleBody_6 = bindings.api.CheckObj<Monster.Physics.Bodies.Body>(bindings.lua , 7);
                    __this_11._Hurtable_Hurt(__type_1, __sourceObject_2 , __damage_3 , __pos_4 , __vel_5 , __impaleBody_6);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int MakePlatformTransparent(IntPtr state)
            {
                try
                {
                    bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1).MakePlatformTransparent();
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal unsafe int BombTargetGetNewPart(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_10 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    Monster.Engine.GameObject __target_1 = bindings.api.CheckObj<Monster.Engine.GameObject>(bindings.lua , 2);
                    Vector2 __explosionOrigin_2 = *(Microsoft.Xna.Framework.Vector2*)bindings.api.CheckVal(bindings.lua , 3);
                    Monster.Engine.GameObject __result_0 = __this_10._BombTarget_GetNewPart(__target_1 , __explosionOrigin_2);
                    bindings.api.SetObj(bindings.lua, 4 , __result_0);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int BombTargetReceiveFullBlast(IntPtr state)
            {
                try
                {
                    bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1)._BombTarget_ReceiveFullBlast();
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int BombTargetStickToBomb(IntPtr state)
            {
                try
                {
                    bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1)._BombTarget_StickToBomb();
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int New(IntPtr state)
            {
                try
                {
                    int __metaIndex_0;
                    Monster.Engine.LuaApi.LuaMeta meta_0 = bindings.api.CheckMeta(bindings.lua, 1 , out __metaIndex_0);
                    Monster.Gameplay.Objects.Corpse __sourceCorpse_1 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse>(bindings.lua , 2);
                    Monster.Physics.Bodies.Body __mainBody_2 = bindings.api.CheckObj<Monster.Physics.Bodies.Body>(bindings.lua , 3);
                    
                    meta_0.SetObj(__metaIndex_0 , new Monster.Gameplay.Objects.Corpse.Part(__sourceCorpse_1 , __mainBody_2));
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetMaterial(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_1 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    Monster.Engine.Materials __result_0 = __this_1._Material_GetMaterial;
                    bindings.lua.PushInteger((uint)(__result_0));
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 1;
            }

            internal int GetDisablesCloak(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_1 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    bindings.lua.PushBoolean(__this_1._Holdable_DisablesCloak);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 1;
            }

            internal int GetIsStunned(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_1 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    bindings.lua.PushBoolean(__this_1._Hurtable_IsStunned);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 1;
            }

            internal int GetIsDead(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_1 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    bindings.lua.PushBoolean(__this_1._Hurtable_IsDead);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 1;
            }

            internal int GetUsesTheWholeArmor(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_1 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    bindings.lua.PushBoolean(__this_1._Impaleable_UsesTheWholeArmor);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 1;
            }

            internal unsafe int GetAABB(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_1 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    *(Monster.Engine.AABB*)bindings.api.CheckVal(bindings.lua , 2) = __this_1._Followable_AABB;
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal unsafe int GetChamberPosition(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_1 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    *(Microsoft.Xna.Framework.Vector2*)bindings.api.CheckVal(bindings.lua , 2) = __this_1._Followable_ChamberPosition;
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal unsafe int GetVelocity(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_1 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    *(Microsoft.Xna.Framework.Vector2*)bindings.api.CheckVal(bindings.lua , 2) = __this_1._Followable_Velocity;
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal unsafe int GetBlastShield(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_1 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    *(Monster.Engine.BlastShieldConfig*)bindings.api.CheckVal(bindings.lua , 2) = __this_1._BombTarget_BlastShield;
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetIsTeleporting(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_1 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    bindings.lua.PushBoolean(__this_1._BombTarget_IsTeleporting);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 1;
            }

            internal int GetTargetObject(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_1 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    bindings.api.SetObj(bindings.lua, 2 , __this_1._BombTarget_TargetObject);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetParentCorpse(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_1 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    bindings.api.SetObj(bindings.lua, 2 , __this_1.parentCorpse);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal int GetMainBody(IntPtr state)
            {
                try
                {
                    Monster.Gameplay.Objects.Corpse.Part __this_1 = bindings.api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(bindings.lua , 1);
                    bindings.api.SetObj(bindings.lua, 2 , __this_1.mainBody);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }
        }

        #region Monster.Engine.RenderTargetPool.RenderResolution
        sealed partial class abh
        {
            public LuaApi.LuaMeta metaObj = default!;
            public Bindings bindings = default!;

            internal LuaApi.LuaMeta GetMeta()
            {
                return this.metaObj;
            }

            internal unsafe int EqualsResolution(IntPtr state)
            {
                try
                {
                    Monster.Engine.RenderTargetPool.RenderResolution* this_arg = (Monster.Engine.RenderTargetPool.RenderResolution*)bindings.api.CheckVal(bindings.lua , 1);
                    Monster.Engine.RenderTargetPool.RenderResolution other = *(Monster.Engine.RenderTargetPool.RenderResolution*)bindings.api.CheckVal(bindings.lua , 2);
                    bool ret = this_arg->Equals(other);
                    bindings.lua.PushBoolean(ret);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 1;
            }

            internal unsafe int New(IntPtr state)
            {
                try
                {
                    int __index_0;
                    Monster.Engine.LuaApi.LuaMeta meta_0 = bindings.api.CheckMeta(bindings.lua, 1 , out __index_0);
                    int __param_1 = (int)bindings.lua.CheckInteger(2);
                    int __param_2 = (int)bindings.lua.CheckInteger(3);
                    bool __param_3 = bindings.lua.ToBoolean(4);

                    *(Monster.Engine.RenderTargetPool.RenderResolution*)meta_0.GetVal(__index_0) = new Monster.Engine.RenderTargetPool.RenderResolution(__param_1 , __param_2 , __param_3);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal unsafe int SetWidth(IntPtr state)
            {
                try
                {
                    Monster.Engine.RenderTargetPool.RenderResolution* this_arg = (Monster.Engine.RenderTargetPool.RenderResolution*)bindings.api.CheckVal(bindings.lua , 1);
                    this_arg->width = (int)bindings.lua.CheckInteger(2);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }

            internal unsafe int GetWidth(IntPtr state)
            {
                try
                {
                    Monster.Engine.RenderTargetPool.RenderResolution* this_arg = (Monster.Engine.RenderTargetPool.RenderResolution*)bindings.api.CheckVal(bindings.lua , 1);
                    bindings.lua.PushInteger(this_arg->width);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 1;
            }

            internal unsafe int SetHeight(IntPtr state)
            {
                try
                {
                    Monster.Engine.RenderTargetPool.RenderResolution* this_arg = (Monster.Engine.RenderTargetPool.RenderResolution*)bindings.api.CheckVal(bindings.lua , 1);
                    this_arg->height = (int)bindings.lua.CheckInteger(2);
                }
                catch (Exception ex)
                {
                    bindings.HandleError(ex);
                }

                return 0;
            }
        }
        #endregion Monster.Engine.RenderTargetPool.RenderResolution
    }
}
#endif
