#pragma warning disable CA1050
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using KeraLua;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FMOD.Studio;
using FMOD;
using Monster.Engine;

using Monster.Gameplay.Objects;
using Monster.Gameplay;
using static Monster.Engine.NodeStorage;
using MonsterGenerated.Lua;
namespace MonsterGenerated.Lua {
	partial class Bindings {
		#region Functions of MonsterNode

		/// <summary>
		/// If true, the Monster has passed its destination node.
		/// </summary>
		private int MonsterNode_IsReached_Get(IntPtr state)
		{
			// Every binding catches exceptions and passes them to HandleError so that no .NET
			// exception crosses the native Lua boundary; the return count after the catch is used
			// even when an error occurred.
			try {

				MonsterNode nativeObj = api.CheckObj<MonsterNode>(lua, 1);
				lua.PushBoolean(nativeObj.IsReached);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		private int MonsterNode__Hurtable_IsStunnedGet(IntPtr state)
		{
			try {

				MonsterNode nativeObj = api.CheckObj<MonsterNode>(lua, 1);
				lua.PushBoolean(nativeObj._Hurtable_IsStunned);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		private int MonsterNode__Hurtable_IsDeadGet(IntPtr state)
		{
			try {

				MonsterNode nativeObj = api.CheckObj<MonsterNode>(lua, 1);
				lua.PushBoolean(nativeObj._Hurtable_IsDead);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		private int MonsterNode__Impaleable_UsesTheWholeArmorGet(IntPtr state)
		{
			try {

				MonsterNode nativeObj = api.CheckObj<MonsterNode>(lua, 1);
				lua.PushBoolean(nativeObj._Impaleable_UsesTheWholeArmor);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		/// <summary>
		/// Writes the struct through the pointer that CheckVal returns for argument 2, so the
		/// caller supplies the destination value and the function pushes nothing and returns 0.
		/// </summary>
		private unsafe int MonsterNode__BombTarget_BlastShieldGet(IntPtr state)
		{
			try {

				MonsterNode nativeObj = api.CheckObj<MonsterNode>(lua, 1);
				*(BlastShieldConfig*)api.CheckVal(lua, 2) = nativeObj._BombTarget_BlastShield;
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}

		private int MonsterNode__BombTarget_IsTeleportingGet(IntPtr state)
		{
			try {

				MonsterNode nativeObj = api.CheckObj<MonsterNode>(lua, 1);
				lua.PushBoolean(nativeObj._BombTarget_IsTeleporting);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		/// <summary>
		/// The target object goes into stack slot 2 through SetObj rather than being pushed, which
		/// is why the return count is 0.
		/// </summary>
		private int MonsterNode__BombTarget_TargetObjectGet(IntPtr state)
		{
			try {

				MonsterNode nativeObj = api.CheckObj<MonsterNode>(lua, 1);
				api.SetObj(lua, 2, nativeObj._BombTarget_TargetObject);
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}

		/// <summary>
		/// Argument 2 must be a Monster from Monster.Gameplay.Objects; the full name keeps it apart
		/// from the Monster namespace.
		/// </summary>
		private int MonsterNode_ParentSet(IntPtr state)
		{
			try {
				api.CheckObj<MonsterNode>(lua, 1).parent = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}

		/// <summary>
		/// Like the other object getters, the parent is written into slot 2 and nothing is returned
		/// on the stack.
		/// </summary>
		private int MonsterNode_ParentGet(IntPtr state)
		{
			try {

				MonsterNode nativeObj = api.CheckObj<MonsterNode>(lua, 1);
				api.SetObj(lua, 2, nativeObj.parent);
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}

		private unsafe int MonsterNode_WallDirectionSet(IntPtr state)
		{
			try {
				MonsterNode nativeObj = api.CheckObj<MonsterNode>(lua, 1);
				// The pointer from CheckVal is read as a Vector2, so argument 2 must be a value
				// whose storage holds a Vector2; a different value type would be reinterpreted
				// byte for byte.
				byte* ptr = api.CheckVal(lua, 2);
				nativeObj.wallDirection = *(Vector2*)ptr;
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}

		/// <summary>
		/// Copies wallDirection into the Vector2 that argument 2 points to instead of pushing a
		/// result, so the script must pass a Vector2 to fill.
		/// </summary>
		private unsafe int MonsterNode_WallDirectionGet(IntPtr state)
		{
			try {

				MonsterNode nativeObj = api.CheckObj<MonsterNode>(lua, 1);
				*(Vector2*)api.CheckVal(lua, 2) = nativeObj.wallDirection;
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}

		/// <summary>
		/// The Lua number is narrowed to float, so values beyond float precision are rounded before
		/// they are stored.
		/// </summary>
		private int MonsterNode_DashClawsRandomSet(IntPtr state)
		{
			try {

				api.CheckObj<MonsterNode>(lua, 1).dashClawsRandom = (float)lua.CheckNumber(2);
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}

		private int MonsterNode_DashClawsRandomGet(IntPtr state)
		{
			try {

				MonsterNode nativeObj = api.CheckObj<MonsterNode>(lua, 1);
				lua.PushNumber(nativeObj.dashClawsRandom);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		private int MonsterNode_ScaleSet(IntPtr state)
		{
			try {

				api.CheckObj<MonsterNode>(lua, 1).scale = (float)lua.CheckNumber(2);
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}

		private int MonsterNode_ScaleGet(IntPtr state)
		{
			try {

				MonsterNode nativeObj = api.CheckObj<MonsterNode>(lua, 1);
				lua.PushNumber(nativeObj.scale);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		private int MonsterNode_DashingSet(IntPtr state)
		{
			try {

				api.CheckObj<MonsterNode>(lua, 1).dashing = (float)lua.CheckNumber(2);
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}

		private int MonsterNode_DashingGet(IntPtr state)
		{
			try {

				MonsterNode nativeObj = api.CheckObj<MonsterNode>(lua, 1);
				lua.PushNumber(nativeObj.dashing);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		/// <summary>
		/// The constants below are pushed as literals, so a change to the matching engine constant
		/// is not seen here until these values are updated too.
		/// </summary>
		private int MonsterNode_DEFAULTSCALE_Get(IntPtr state)
		{
			try {

				lua.PushNumber(1);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		private int MonsterNode_DEFAULTSCALE_BENIGN_Get(IntPtr state)
		{
			try {

				lua.PushNumber(0.8f);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		private int MonsterNode_DEFAULT_SPOTTING_RADIUS_Get(IntPtr state)
		{
			try {

				lua.PushNumber(0.5f);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		private int MonsterNode_DEFAULT_DASH_SPEED_Get(IntPtr state)
		{
			try {

				lua.PushNumber(5);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		private int MonsterNode_MIN_SCALE_BENIGN_MULTIPLIER_Get(IntPtr state)
		{
			try {

				lua.PushNumber(0.01f);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		/// <summary>
		/// Note that this minimum, 0.9992, is larger than the maximum pushed below, 0.992; both are
		/// passed through exactly as given.
		/// </summary>
		private int MonsterNode_MIN_MONSTER_SCALE_BENIGN_Get(IntPtr state)
		{
			try {

				lua.PushNumber(0.9992f);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		private int MonsterNode_MAX_MONSTER_SCALE_BENIGN_Get(IntPtr state)
		{
			try {

				lua.PushNumber(0.992f);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		/// <summary>
		/// Layer masks go out as Lua integers so scripts can apply bitwise operators to them.
		/// </summary>
		private int MonsterNode_WEAPON_TYPE_COMMON_LAYER_MASK_Get(IntPtr state)
		{
			try {

				lua.PushInteger(528581);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		private int MonsterNode_WEAPON_TYPE_COMMON_EXTENDED_LAYER_MASK_Get(IntPtr state)
		{
			try {

				lua.PushInteger(16973824);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		private int MonsterNode_DIST_TO_SQUARE_FACTOR_Get(IntPtr state)
		{
			try {

				lua.PushInteger(3);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		private int MonsterNode_DRONE_PATADON_COOLDOWN_Get(IntPtr state)
		{
			try {

				lua.PushInteger(1);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		private int MonsterNode_UNIT_APPROX_RADIUS_Get(IntPtr state)
		{
			try {

				lua.PushInteger(9);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		private int MonsterNode_MONSTERTOWER_PROTOTYPE_PERIOD_Get(IntPtr state)
		{
			try {

				lua.PushNumber(1000);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		/// <summary>
		/// This is the reciprocal of the period above: 1 / 1000 = 0.001. Keep the two in step.
		/// </summary>
		private int MonsterNode_MONSTERTOWER_PROTOTYPE_PERIOD_INV_Get(IntPtr state)
		{
			try {

				lua.PushNumber(0.001);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		#endregion
		#region Functions of Engine.Comparers+ComparerCollection

		/// <summary>
		/// Comparer for floats.
		/// </summary>
		private int Comparers_ComparerCollectionClass_floatComparer_Get(IntPtr state)
		{
			try {

				api.SetObj(lua, 1, Comparers.floatComparer);
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}


		/// <summary>
		/// Comparer for doubles.
		/// </summary>
		private int Comparers_ComparerCollectionClass_doubleComparer_Get(IntPtr state)
		{
			try {

				api.SetObj(lua, 1, Comparers.doubleComparer);
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}


		/// <summary>
		/// Comparer for ints.
		/// </summary>
		private int Comparers_ComparerCollectionClass_intComparer_Get(IntPtr state)
		{
			try {

				api.SetObj(lua, 1, Comparers.intComparer);
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}


		/// <summary>
		/// Comparer for booleans.
		/// </summary>
		private int Comparers_ComparerCollectionClass_boolComparer_Get(IntPtr state)
		{
			try {

				api.SetObj(lua, 1, Comparers.boolComparer);
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}


		/// <summary>
		/// Comparer for strings.
		/// </summary>
		private int Comparers_ComparerCollectionClass_stringComparer_Get(IntPtr state)
		{
			try {

				api.SetObj(lua, 1, Comparers.stringComparer);
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}


		/// <summary>
		/// Comparer for DisplayResolution section of the options file.
		/// </summary>
		private int Comparers_ComparerCollectionClass_displayResolutionComparer_Get(IntPtr state)
		{
			try {

				api.SetObj(lua, 1, Comparers.displayResolutionComparer);
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}


		/// <summary>
		/// Comparer for KeyCombinationValue, used in control settings.
		/// </summary>
		private int Comparers_ComparerCollectionClass_keyCombinationValueComparer_Get(IntPtr state)
		{
			try {

				api.SetObj(lua, 1, Comparers.keyCombinationValueComparer);
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}

		#endregion
		#region Functions of InvLayerType

		/// <summary>
		/// Enum members are pushed as their int values; scripts compare against these numbers, not
		/// against names.
		/// </summary>
		private int InvLayerType_NONE_Get(IntPtr state)
		{
			try {

				lua.PushInteger((int)InvLayerType.NONE);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		private int InvLayerType_FIRST_Get(IntPtr state)
		{
			try {

				lua.PushInteger((int)InvLayerType.FIRST);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		private int InvLayerType_LAST_Get(IntPtr state)
		{
			try {

				lua.PushInteger((int)InvLayerType.LAST);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		#endregion
		#region Functions of Monster+MonsterSkillDisplayedTexts

		/// <summary>
		/// Gets the displayed text config for the MonsterSkillUpgradeType. Skill tree must be enabled, not with debug monsters only.
		/// </summary>
		private int Monster_MonsterSkillDisplayedTextsClass_GetSkillConfig_Get(IntPtr state)
		{
			try {

				SkillUpgradeType type = (SkillUpgradeType)lua.CheckInteger(1);
				MonsterSkillDisplayedTexts.SkillDisplayConfig skillDisplayConfig = MonsterSkillDisplayedTexts.GetSkillConfig(type);
				api.SetObj(lua, 2, skillDisplayConfig);
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}


		/// <summary>
		/// Gets the MonsterClass, represented with a string.
		/// </summary>
		private int Monster_MonsterSkillDisplayedTextsClass_GetClassName_Get(IntPtr state)
		{
			try {

				MonsterClass type = (MonsterClass)lua.CheckInteger(1);
				LocToken returnValue = MonsterSkillDisplayedTexts.GetClassName(type);
				api.SetObj(lua, 2, returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}

		#endregion
		#region Functions of EngineMath

		/// <summary>
		/// Exposes the table setup to scripts; the quick trig calls below use the engine's lookup
		/// functions.
		/// </summary>
		private int EngineMath_InitLookupTables_Get(IntPtr state)
		{
			try {

				EngineMath.InitLookupTables();
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}


		/// <summary>
		/// Computes the quick-cos of a floating point number. "angle" is in radians and is passed as a double, but it is computed in single precision.
		/// </summary>
		private int EngineMath_QuickCosDoubleClass_Get(IntPtr state)
		{
			try {

				float returnValue = EngineMath.QuickCos(lua.CheckNumber(1));
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Computes the quick-sin of a floating point number. "angle" is in radians and is passed as a double, but it is computed in single precision.
		/// </summary>
		private int EngineMath_QuickSinDoubleClass_Get(IntPtr state)
		{
			try {

				float returnValue = EngineMath.QuickSin(lua.CheckNumber(1));
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Computes the quick-cos of an integer. Angle is relative, 1 = 360 degrees, 2 = 720 degrees, it doesn't matter.
		/// </summary>
		private int EngineMath_QuickCosIntClass_Get(IntPtr state)
		{
			try {

				float returnValue = EngineMath.QuickCos((int)lua.CheckInteger(1));
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Computes the quick-sin of an integer. Angle is relative, 1 = 360 degrees, 2 = 720 degrees, it doesn't matter.
		/// </summary>
		private int EngineMath_QuickSinIntClass_Get(IntPtr state)
		{
			try {

				float returnValue = EngineMath.QuickSin((int)lua.CheckInteger(1));
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Computes the quick-cos of a byte. Angle is relative, 1 = 360 degrees, 2 = 720 degrees, it doesn't matter.
		/// </summary>
		private int EngineMath_QuickCosByteClass_Get(IntPtr state)
		{
			// The byte cast keeps only the low 8 bits of the Lua integer, so 256 becomes 0 and 257
			// becomes 1 before the engine sees it.
			try {

				float returnValue = EngineMath.QuickCos((byte)lua.CheckInteger(1));
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Computes the quick-sin of a byte. Angle is relative, 1 = 360 degrees, 2 = 720 degrees, it doesn't matter.
		/// </summary>
		private int EngineMath_QuickSinByteClass_Get(IntPtr state)
		{
			try {

				float returnValue = EngineMath.QuickSin((byte)lua.CheckInteger(1));
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Computed f(x) = 3x^2 - 2x^3, where 0 &lt; x &lt; 1. For more information, consult https://www.desmos.com/calculator/vufxjaiss9
		/// </summary>
		private int EngineMath_Smooth01Class_Get(IntPtr state)
		{
			try {

				float returnValue = EngineMath.Smooth01((float)lua.CheckNumber(1));
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Returns a direction vector. Undefined behaviour if dir &lt; 0 || dir &gt; 7
		/// </summary>
		private unsafe int EngineMath_Dir8Class_Get(IntPtr state)
		{
			try {

				int dir = (int)lua.CheckInteger(1);
				Vector2 returnValue = EngineMath.Dir8(dir);
				*(Vector2*)api.CheckVal(lua, 2) = returnValue;
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}


		/// <summary>
		/// Ping-pongs the input between 0 and length. Length must be greater than zero. `Mathf.PingPong` in Unity.
		/// </summary>
		private int EngineMath_PingPong01Class_Get(IntPtr state)
		{
			try {

				float input = (float)lua.CheckNumber(1);
				float lowerBound = (float)lua.CheckNumber(2);
				float upperBound = (float)lua.CheckNumber(3);
				float returnValue = EngineMath.PingPong01(input, lowerBound, upperBound);
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Modulus operation that works on negative numbers. `GLMath.fmod` in Scrap Mechanic.
		/// </summary>
		private int EngineMath_LoopClass_Get(IntPtr state)
		{
			try {

				float value = (float)lua.CheckNumber(1);
				float m = (float)lua.CheckNumber(2);
				float returnValue = EngineMath.Loop(value, m);
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Remainder operation that works on negative numbers.
		/// </summary>
		private int EngineMath_LoopInt_1Class_Get(IntPtr state)
		{
			try {

				int value = (int)lua.CheckInteger(1);
				int m = (int)lua.CheckInteger(2);
				int returnValue = EngineMath.Loop(value, m);
				lua.PushInteger(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Poor man's atan. Good enough for most things, really. https://pdfs.semanticscholar.org/b852/4529033fa3f438d63000cfc10da0611be04c.pdf
		/// </summary>
		private int EngineMath_ApproxAtanClass_Get(IntPtr state)
		{
			try {

				float z = (float)lua.CheckNumber(1);
				float returnValue = EngineMath.ApproxAtan(z);
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Poor man's atan2. Good enough for most things, really. https://pdfs.semanticscholar.org/b852/4529033fa3f438d63000cfc10da0611be04c.pdf
		/// </summary>
		private int EngineMath_ApproxAtan_2Class_Get(IntPtr state)
		{
			try {

				float y = (float)lua.CheckNumber(1);
				float x = (float)lua.CheckNumber(2);
				float returnValue = EngineMath.ApproxAtan2(y, x);
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Very poor man's atan2. Good enough for most things, really. Very fast, too. Check even quicker 16-point version at https://www.dsprelated.com/showarticle/1052.php
		/// </summary>
		private int EngineMath_SimpleApproxAtan_2Class_Get(IntPtr state)
		{
			try {

				float y = (float)lua.CheckNumber(1);
				float x = (float)lua.CheckNumber(2);
				float returnValue = EngineMath.SimpleApproxAtan2(y, x);
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Checks whether the given double is a finite number, is not a NaN, -∞, or +∞.
		/// </summary>
		private int EngineMath_IsFiniteDoubleClass_Get(IntPtr state)
		{
			try {

				bool returnValue = EngineMath.IsFinite(lua.CheckNumber(1));
				lua.PushBoolean(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Checks whether the given float is a finite number, is not a NaN, -∞, or +∞.
		/// </summary>
		private int EngineMath_IsFiniteFloatClass_Get(IntPtr state)
		{
			try {

				bool returnValue = EngineMath.IsFinite((float)lua.CheckNumber(1));
				lua.PushBoolean(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Clamps an integer to be in a range. `#define CLAMP(X, A, B) ((X) &gt; (A) ? ((X) &lt; (B) ? (X) : (B)) : (A))` in RTCW: https://bit.ly/3AZBNZU
		/// </summary>
		private int EngineMath_ClampUIntClass_Get(IntPtr state)
		{
			try {

				uint value = (uint)lua.CheckInteger(1);
				uint lowerBound = (uint)lua.CheckInteger(2);
				uint upperBound = (uint)lua.CheckInteger(3);
				uint returnValue = EngineMath.Clamp(value, lowerBound, upperBound);
				lua.PushInteger(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// The int, float and double overloads all take value, lower bound and upper bound in that
		/// order at argument positions 1 to 3.
		/// </summary>
		private int EngineMath_ClampClass_Get(IntPtr state)
		{
			try {

				int value = (int)lua.CheckInteger(1);
				int lowerBound = (int)lua.CheckInteger(2);
				int upperBound = (int)lua.CheckInteger(3);
				int returnValue = EngineMath.Clamp(value, lowerBound, upperBound);
				lua.PushInteger(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		private int EngineMath_Clamp_1Class_Get(IntPtr state)
		{
			try {

				float value = (float)lua.CheckNumber(1);
				float lowerBound = (float)lua.CheckNumber(2);
				float upperBound = (float)lua.CheckNumber(3);
				float returnValue = EngineMath.Clamp(value, lowerBound, upperBound);
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		private int EngineMath_Clamp_2Class_Get(IntPtr state)
		{
			try {

				double value = lua.CheckNumber(1);
				double lowerBound = lua.CheckNumber(2);
				double upperBound = lua.CheckNumber(3);
				double returnValue = EngineMath.Clamp(value, lowerBound, upperBound);
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Gets the angle A such that angleBeg + A (mod 360) = angleEnd, and A ≥ 0. The values can be passed in any range of integers. Measured in degrees.
		/// </summary>
		private int EngineMath_AngleBetweenCCWFloatClass_Get(IntPtr state)
		{
			try {

				float angleBeg = (float)lua.CheckNumber(1);
				float angleEnd_AB = (float)lua.CheckNumber(2);
				float angleEnd__EA = (float)lua.CheckNumber(3);
				float returnValue = EngineMath.AngleBetweenCCW(angleBeg, angleEnd_AB, angleEnd__EA);
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Gets the angle A such that angleBeg + A (mod 360) = angleEnd, and A ≥ 0. The values can be passed in any range of integers. Measured in degrees.
		/// </summary>
		private int EngineMath_AngleBetweenCCWIntClass_Get(IntPtr state)
		{
			try {

				int angleBeg = (int)lua.CheckInteger(1);
				int angleEnd_AB = (int)lua.CheckInteger(2);
				int angleEnd__EA = (int)lua.CheckInteger(3);
				int returnValue = EngineMath.AngleBetweenCCW(angleBeg, angleEnd_AB, angleEnd__EA);
				lua.PushInteger(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Finds the absolute difference between two angles, in degrees. Always positive.
		/// </summary>
		private int EngineMath_AbsoluteAngleDifferenceFloatClass_Get(IntPtr state)
		{
			try {

				float angle1 = (float)lua.CheckNumber(1);
				float angle2_12 = (float)lua.CheckNumber(2);
				float angle2_21 = (float)lua.CheckNumber(3);
				float returnValue = EngineMath.AbsoluteAngleDifference(angle1, angle2_12, angle2_21);
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Finds the absolute difference between two angles, in degrees. Always positive.
		/// </summary>
		private int EngineMath_AbsoluteAngleDifferenceIntClass_Get(IntPtr state)
		{
			try {

				int angle1 = (int)lua.CheckInteger(1);
				int angle2_12 = (int)lua.CheckInteger(2);
				int angle2_21 = (int)lua.CheckInteger(3);
				int returnValue = EngineMath.AbsoluteAngleDifference(angle1, angle2_12, angle2_21);
				lua.PushInteger(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Finds the difference between two angles, in degrees. The output can be positive or negative depending on the distance.
		/// </summary>
		private int EngineMath_AngleDifferenceWithSideFloatClass_Get(IntPtr state)
		{
			try {

				float angle1 = (float)lua.CheckNumber(1);
				float angle2_12 = (float)lua.CheckNumber(2);
				float angle2_21 = (float)lua.CheckNumber(3);
				float returnValue = EngineMath.AngleDifferenceWithSide(angle1, angle2_12, angle2_21);
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Finds the difference between two angles, in degrees. The output can be positive or negative depending on the distance.
		/// </summary>
		private int EngineMath_AngleDifferenceWithSideIntClass_Get(IntPtr state)
		{
			try {

				int angle1 = (int)lua.CheckInteger(1);
				int angle2_12 = (int)lua.CheckInteger(2);
				int angle2_21 = (int)lua.CheckInteger(3);
				int returnValue = EngineMath.AngleDifferenceWithSide(angle1, angle2_12, angle2_21);
				lua.PushInteger(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Rotation of v1 towards v2 by timeSinceStart. degrees.
		/// </summary>
		private int EngineMath_AngleLerpCCW_1Class_Get(IntPtr state)
		{
			try {

				float timeSinceStart = (float)lua.CheckNumber(1);
				float v1 = (float)lua.CheckNumber(2);
				float v2_21 = (float)lua.CheckNumber(3);
				float v2_12 = (float)lua.CheckNumber(4);
				float returnValue = EngineMath.AngleLerpCCW(timeSinceStart, v1, v2_21, v2_12);
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		/// <summary>
		/// Computes the winding of a polygon. +1 for clockwise and -1 for counter-clockwise.
		/// </summary>
		private int EngineMath_ComputePolyWindingClass_Get(IntPtr state)
		{
			// The list is the engine object held by the script, not a copy of a Lua table, so the
			// engine reads the live points.
			try {

				List<Vector2> pts = api.CheckObj<List<Vector2>>(lua, 1);
				int returnValue = EngineMath.ComputePolyWinding(pts);
				lua.PushInteger(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		/// <summary>Ensures a polygon is a convex one, with pts[0] as the beginning point.</summary>
		private int EngineMath_EnsureConvexWindingClass_Get(IntPtr state)
		{
			try {

				List<Vector2> pts = api.CheckObj<List<Vector2>>(lua, 1);
				int winding = (int)lua.CheckInteger(2);
				EngineMath.EnsureConvexWinding(pts, winding);
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}

		/// <summary>
		/// Gets the winding by 3 points.
		/// </summary>
		private unsafe int EngineMath_GetWinding_1Class_Get(IntPtr state)
		{
			// All three points are read through CheckVal, so each argument must be a Vector2 value
			// and not a Lua table.
			try {

				Vector2 pA = *(Vector2*)api.CheckVal(lua, 1);
				Vector2 pB = *(Vector2*)api.CheckVal(lua, 2);
				Vector2 pC = *(Vector2*)api.CheckVal(lua, 3);
				int returnValue = EngineMath.GetWinding(pA, pB, pC);
				lua.PushInteger(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// (NOT sqrt(x) / sqrt(2)) Gets the distance from a point to the line given by 2 points.
		/// </summary>
		private unsafe int EngineMath_DistanceToLine_1Class_Get(IntPtr state)
		{
			try {

				Vector2 pA = *(Vector2*)api.CheckVal(lua, 1);
				Vector2 pB = *(Vector2*)api.CheckVal(lua, 2);
				Vector2 pC = *(Vector2*)api.CheckVal(lua, 3);
				float returnValue = EngineMath.DistanceToLine(pA, pB, pC);
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Here width is along the X axis, height is along the Y axis. Will produce wrong results when the rect is slanted.
		/// </summary>
		private unsafe int EngineMath_SegmentFilledRectIntersection_1Class_Get(IntPtr state)
		{
			// Arguments 6 and 7 follow the width and height and are passed straight on as xa and
			// ya.
			try {

				Vector2 segA = *(Vector2*)api.CheckVal(lua, 1);
				Vector2 segB = *(Vector2*)api.CheckVal(lua, 2);
				Vector2 rectPos = *(Vector2*)api.CheckVal(lua, 3);
				float rectW = (float)lua.CheckNumber(4);
				float rectH = (float)lua.CheckNumber(5);
				float xa = (float)lua.CheckNumber(6);
				float ya = (float)lua.CheckNumber(7);
				bool returnValue = EngineMath.SegmentFilledRectIntersection(segA, segB, rectPos, rectW, rectH, xa, ya);
				lua.PushBoolean(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Distance from circle to line.
		/// </summary>
		private unsafe int EngineMath_CircleSegmentTest_1Class_Get(IntPtr state)
		{
			try {

				Vector2 center = *(Vector2*)api.CheckVal(lua, 1);
				float radius = (float)lua.CheckNumber(2);
				// The segment is an engine object fetched with CheckObj, while the center is a
				// Vector2 value read through its pointer.
				Segment segment = api.CheckObj<Segment>(lua, 3);
				bool returnValue = EngineMath.CircleSegmentTest(center, radius, segment);
				lua.PushBoolean(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Distance from test position to segment.
		/// </summary>
		private unsafe int EngineMath_BeamSegmentDistTest_1Class_Get(IntPtr state)
		{
			try {

				Vector2 pos = *(Vector2*)api.CheckVal(lua, 1);
				float radius = (float)lua.CheckNumber(2);
				Segment segment = api.CheckObj<Segment>(lua, 3);
				float returnValue = EngineMath.BeamSegmentDistTest(pos, radius, segment);
				lua.PushNumber(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>
		/// Gets the location of the (larger) highest bit. usedToBeLog2. `GetLog2` in Scrap Mechanic. Source: https://codereview.stackexchange.com/questions/178326/integer-log2. Takes advantage of the binary representation of ints. Positive integers only.
		/// </summary>
		private int EngineMath_IntLog2Class_Get(IntPtr state)
		{
			try {

				// The summary limits this to positive integers; zero and negatives reach the
				// engine without any check here.
				int number = (int)lua.CheckInteger(1);
				int returnValue = EngineMath.IntLog2(number);
				lua.PushInteger(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}


		/// <summary>Triangulate a polygon.</summary>
		private int EngineMath_TriangulatePolyClass_Get(IntPtr state)
		{
			try {

				// count is passed apart from the list, so it need not match pts.Count; the int
				// array that comes back is stored in slot 3.
				List<Vector2> pts = api.CheckObj<List<Vector2>>(lua, 1);
				int count = (int)lua.CheckInteger(2);
				int[] returnValue = EngineMath.TriangulatePoly(pts, count);
				api.SetObj(lua, 3, returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}

		/// <summary>
		/// Converts an angle in degrees to a normalized vector. Resulting vectors can never be close to each other, no matter the angle.
		/// </summary>
		private unsafe int EngineMath_AngleToVector2_1Class_Get(IntPtr state)
		{
			try {

				double angle = lua.CheckNumber(1);
				Vector2 returnValue = EngineMath.AngleToVector2(angle);
				*(Vector2*)api.CheckVal(lua, 2) = returnValue;
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}


		/// <summary>
		/// Converts an angle in degrees to a normalized vector. Resulting vectors can never be close to each other, no matter the angle.
		/// </summary>
		private unsafe int EngineMath_AngleToVector2_2Class_Get(IntPtr state)
		{
			try {

				float angle = (float)lua.CheckNumber(1);
				Vector2 returnValue = EngineMath.AngleToVector2(angle);
				*(Vector2*)api.CheckVal(lua, 2) = returnValue;
			} catch (Exception ex) { HandleError(ex); }
			return 0;
		}


		/// <summary>
		/// Determines is a vector is within the span between two other vectors. This can be used to simulate cone-shaped projectiles. To test if "vector" is in cone formed by "pos &lt;- vec1 / vec2", simply compute (Vector2.Dot(vector, vec1) &lt; Vector2.Dot(vector, vec2), or call this function. In cone-based skills, it can be handy to compute the Vector2.Dot product beforehand and store these products in the skills themselves. https://stackoverflow.com/questions/13640931/how-to-determine-if-a-vector-is-between-two-other-vectors
		/// </summary>
		private unsafe int EngineMath_IsVectorBetweenVectors_1Class_Get(IntPtr state)
		{
			try {

				// The caller gives the dot product of vec1 and vec2 in advance so that it can be
				// cached and reused across many tests.
				float dot_vec1_vec2 = (float)lua.CheckNumber(1);
				Vector2 vec1 = *(Vector2*)api.CheckVal(lua, 2);
				Vector2 vec2 = *(Vector2*)api.CheckVal(lua, 3);
				Vector2 vector = *(Vector2*)api.CheckVal(lua, 4);
				bool returnValue = EngineMath.IsVectorBetweenVectors(dot_vec1_vec2, vec1, vec2, vector);
				lua.PushBoolean(returnValue);
			} catch (Exception ex) { HandleError(ex); }
			return 1;
		}

		#endregion
	}
}
