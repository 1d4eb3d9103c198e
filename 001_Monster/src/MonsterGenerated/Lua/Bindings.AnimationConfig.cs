using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics3D;
using System;
using System.Collections.Generic;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{

		/// <summary>
		/// Registers AnimationConfig under metaName and publishes it as the Lua global shortName.
		/// genMeta, elementMeta and elementArrMeta are accepted but not read in this method.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Graphics3D_AnimationConfig(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			LuaRegister[] regs = new LuaRegister[]
			{
				new LuaRegister() { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister() { name = "isType", function = CreateIsType<AnimationConfig>() },
				
				new LuaRegister() 
				{
					name = "create",
					function = (state) =>
					{
						try
						{
							int metaIndex;
							// Same create pattern as the other types: slot 1 names the reserved
							// slot, and the new AnimationConfig is stored there rather than
							// pushed, so the function returns 0.
							api.CheckMeta( lua, 1, out metaIndex ).SetObj( metaIndex, new AnimationConfig(  ) );
						}
						catch( Exception ex )
						{
							// The getter's return count below stays fixed even when this catch
							// runs.
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_IsTransition",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							this.lua.PushBoolean( val.IsTransition );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() 
				{
					name = "set_name",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							val.name = lua.CheckString( 2 );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_name",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							this.lua.PushString( val.name );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() 
				{
					name = "set_assetA",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							val.assetA = lua.CheckString( 2 );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_assetA",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							this.lua.PushString( val.assetA );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() 
				{
					name = "set_assetB",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							val.assetB = lua.CheckString( 2 );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_assetB",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							this.lua.PushString( val.assetB );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() 
				{
					name = "set_fadeAsset",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							val.fadeAsset = lua.CheckString( 2 );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_fadeAsset",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							this.lua.PushString( val.fadeAsset );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() 
				{
					name = "set_fadeBlendTime",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							// Lua numbers are doubles, and the float cast rounds them. 0.1 is
							// stored as about 0.100000001.
							val.fadeBlendTime = (float)lua.CheckNumber( 2 );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_fadeBlendTime",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							this.lua.PushNumber( val.fadeBlendTime );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() 
				{
					name = "set_framerate",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							// framerate is an int, so values outside the 32-bit range lose their
							// high bits in the cast. For example, 2^32 + 30 becomes 30.
							val.framerate = (int)lua.CheckInteger( 2 );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_framerate",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							this.lua.PushInteger( val.framerate );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() 
				{
					name = "set_angleA",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							// The angle is stored as given, with the same double-to-float rounding
							// as the other number setters and no range check.
							val.angleA = (float)lua.CheckNumber( 2 );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_angleA",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							this.lua.PushNumber( val.angleA );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() 
				{
					name = "set_angleB",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							val.angleB = (float)lua.CheckNumber( 2 );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_angleB",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							this.lua.PushNumber( val.angleB );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() 
				{
					name = "set_duration",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							val.duration = (float)lua.CheckNumber( 2 );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_duration",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							this.lua.PushNumber( val.duration );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_meshPart",
					function = (state) =>
					{
						// meshPart has only a getter, so scripts can read it but not assign it.
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							this.lua.PushString( val.meshPart );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() 
				{
					name = "set_copyFrom",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							val.copyFrom = lua.CheckString( 2 );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_copyFrom",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							this.lua.PushString( val.copyFrom );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() 
				{
					name = "set_reversed",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							// ToBoolean accepts any Lua value and never raises. nil and false give
							// false, and everything else, including 0 and "", gives true.
							val.reversed = lua.ToBoolean( 2 );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_reversed",
					function = (state) =>
					{
						try
						{
							AnimationConfig val = this.api.CheckObj<AnimationConfig>( lua, 1 );
							this.lua.PushBoolean( val.reversed );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_FACE_FRONT",
					function = (state) =>
					{
						try
						{
							// Static constants take no receiver, so they can be called without an
							// instance in slot 1.
							this.lua.PushNumber( AnimationConfig.FACE_FRONT );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_FACE_BACK",
					function = (state) =>
					{
						try
						{
							this.lua.PushNumber( AnimationConfig.FACE_BACK );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_FACE_RIGHT",
					function = (state) =>
					{
						try
						{
							// The explicit double cast sends FACE_RIGHT to Lua as a float number,
							// whatever its C# numeric type is.
							this.lua.PushNumber( (double)AnimationConfig.FACE_RIGHT );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_FACE_LEFT",
					function = (state) =>
					{
						try
						{
							this.lua.PushNumber( (double)AnimationConfig.FACE_LEFT );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister()
			};
			// metaObj is assigned only here, after the register array is built. The "reserve"
			// closure reads it through a lambda, so it sees the final meta and not the null it
			// started as.
			metaObj = this.api.AddGenType( typeof( AnimationConfig ), metaName, regs, 0 );
			// The global is set after registration, so scripts can only reach the type once its
			// meta exists.
			metaObj.SetGlobal( shortName );
			return metaObj;
		}
		
		/// <summary>
		/// Exposes Bone with its transforms and hierarchy. Matrix and Vector3 fields cross the
		/// boundary by raw copies through CheckVal pointers, which is why the method is unsafe.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Graphics3D_Bone(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			LuaRegister[] regs = new LuaRegister[]
			{
				new LuaRegister() { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister() { name = "isType", function = CreateIsType<Bone>() },
				
				new LuaRegister() 
				{
					name = "ComputeAbsoluteTransform",
					function = (state) =>
					{
						try
						{
							Bone val = this.api.CheckObj<Bone>( lua, 1 );
							// The bone computes the absolute transform itself, so a script that
							// sets absoluteTransform directly and then calls this may see its
							// value replaced.
							val.ComputeAbsoluteTransform(  );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "SetCompleteTransform",
					function = (state) =>
					{
						try
						{
							Bone val = this.api.CheckObj<Bone>( lua, 1 );
							// The Matrix is copied out of the script's buffer before the call.
							// Changes the script makes later to that buffer do not reach the bone.
							Matrix complete =  *(Matrix*)this.api.CheckVal( lua, 2 );
							val.SetCompleteTransform( complete );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "create",
					function = (state) =>
					{
						try
						{
							int metaIndex;
							LuaApi.LuaMeta meta = api.CheckMeta( lua, 1, out metaIndex );
							string name = lua.CheckString( 2 );
							// Slot 4 goes through CheckObj, so the parent must be a Bone object.
							// The call order mirrors the constructor: name, then bind transform,
							// then parent.
							Matrix bindTransform =  *(Matrix*)this.api.CheckVal( lua, 3 );
							Bone parent = this.api.CheckObj<Bone>( lua, 4 );
							// create builds nothing on the stack. The new object is stored through
							// the meta at the index that CheckMeta read from slot 1, so slot 1
							// must be a reserved slot from this type's meta.
							meta.SetObj( metaIndex, new Bone( name, bindTransform, parent ) );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_BindTransform",
					function = (state) =>
					{
						try
						{
							Bone val = this.api.CheckObj<Bone>( lua, 1 );
							*(Matrix*)this.api.CheckVal( lua, 2 ) = val.BindTransform;
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_Parent",
					function = (state) =>
					{
						try
						{
							Bone val = this.api.CheckObj<Bone>( lua, 1 );
							this.api.SetObj( lua, 2, val.Parent );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "set_name",
					function = (state) =>
					{
						try
						{
							Bone val = this.api.CheckObj<Bone>( lua, 1 );
							val.name = lua.CheckString( 2 );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_name",
					function = (state) =>
					{
						try
						{
							Bone val = this.api.CheckObj<Bone>( lua, 1 );
							this.lua.PushString( val.name );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() 
				{
					name = "set_skinTransform",
					function = (state) =>
					{
						try
						{
							Bone val = this.api.CheckObj<Bone>( lua, 1 );
							byte* assign = this.api.CheckVal( lua, 2 ); 
							// The setter copies a whole Matrix from the script buffer in one
							// assignment, so the bone never holds a partly written transform.
							val.skinTransform = *(Matrix*)assign;
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_skinTransform",
					function = (state) =>
					{
						try
						{
							Bone val = this.api.CheckObj<Bone>( lua, 1 );
							*(Matrix*)this.api.CheckVal( lua, 2 ) = val.skinTransform;
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "set_translation",
					function = (state) =>
					{
						try
						{
							Bone val = this.api.CheckObj<Bone>( lua, 1 );
							byte* assign = this.api.CheckVal( lua, 2 ); 
							val.translation = *(Vector3*)assign;
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_translation",
					function = (state) =>
					{
						try
						{
							Bone val = this.api.CheckObj<Bone>( lua, 1 );
							*(Vector3*)this.api.CheckVal( lua, 2 ) = val.translation;
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_children",
					function = (state) =>
					{
						try
						{
							Bone val = this.api.CheckObj<Bone>( lua, 1 );
							// This hands over the children collection itself through SetObj, not a
							// snapshot of it.
							this.api.SetObj( lua, 2, val.children );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "set_absoluteTransform",
					function = (state) =>
					{
						try
						{
							Bone val = this.api.CheckObj<Bone>( lua, 1 );
							byte* assign = this.api.CheckVal( lua, 2 ); 
							val.absoluteTransform = *(Matrix*)assign;
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_absoluteTransform",
					function = (state) =>
					{
						try
						{
							Bone val = this.api.CheckObj<Bone>( lua, 1 );
							*(Matrix*)this.api.CheckVal( lua, 2 ) = val.absoluteTransform;
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister()
			};
			metaObj = this.api.AddGenType( typeof( Bone ), metaName, regs, 0 );
			metaObj.SetGlobal( shortName );
			return metaObj;
		}
		
		/// <summary>
		/// Exposes the vertex fields. Every field is a vector passed through a caller buffer, so
		/// each getter takes the output value in slot 2 and returns 0.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Graphics3D_RiggedModelVertex(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			LuaRegister[] regs = new LuaRegister[]
			{
				new LuaRegister() { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister() { name = "isType", function = CreateIsType<RiggedModelVertex>() },
				
				new LuaRegister() 
				{
					name = "set_Position",
					function = (state) =>
					{
						try
						{
							RiggedModelVertex val = this.api.CheckObj<RiggedModelVertex>( lua, 1 );
							byte* assign = this.api.CheckVal( lua, 2 ); 
							val.Position = *(Vector3*)assign;
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_Position",
					function = (state) =>
					{
						try
						{
							RiggedModelVertex val = this.api.CheckObj<RiggedModelVertex>( lua, 1 );
							*(Vector3*)this.api.CheckVal( lua, 2 ) = val.Position;
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "set_BlendWeight",
					function = (state) =>
					{
						try
						{
							RiggedModelVertex val = this.api.CheckObj<RiggedModelVertex>( lua, 1 );
							byte* assign = this.api.CheckVal( lua, 2 ); 
							// Four blend weights are read as a Vector4 from the buffer, with no
							// normalising. The weights are stored exactly as the script supplied
							// them.
							val.BlendWeight = *(Vector4*)assign;
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_BlendWeight",
					function = (state) =>
					{
						try
						{
							RiggedModelVertex val = this.api.CheckObj<RiggedModelVertex>( lua, 1 );
							*(Vector4*)this.api.CheckVal( lua, 2 ) = val.BlendWeight;
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "set_Normal",
					function = (state) =>
					{
						try
						{
							RiggedModelVertex val = this.api.CheckObj<RiggedModelVertex>( lua, 1 );
							byte* assign = this.api.CheckVal( lua, 2 ); 
							val.Normal = *(Vector3*)assign;
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_Normal",
					function = (state) =>
					{
						try
						{
							RiggedModelVertex val = this.api.CheckObj<RiggedModelVertex>( lua, 1 );
							*(Vector3*)this.api.CheckVal( lua, 2 ) = val.Normal;
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "set_TextureCoordinate",
					function = (state) =>
					{
						try
						{
							RiggedModelVertex val = this.api.CheckObj<RiggedModelVertex>( lua, 1 );
							byte* assign = this.api.CheckVal( lua, 2 ); 
							// Only two floats are read from the buffer, for the U and V
							// coordinates.
							val.TextureCoordinate = *(Vector2*)assign;
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_TextureCoordinate",
					function = (state) =>
					{
						try
						{
							RiggedModelVertex val = this.api.CheckObj<RiggedModelVertex>( lua, 1 );
							*(Vector2*)this.api.CheckVal( lua, 2 ) = val.TextureCoordinate;
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister()
			};
			metaObj = this.api.AddGenType( typeof( RiggedModelVertex ), metaName, regs, 0 );
			metaObj.SetGlobal( shortName );
			return metaObj;
		}
		
		/// <summary>
		/// Exposes RiggedModel to scripts as read access plus the two bounding box overloads and a
		/// mesh lookup by name. There is no create entry, so scripts only receive instances that C#
		/// hands over.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Graphics3D_RiggedModel(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			// Every entry below reads its arguments from the shared lua field, not from the state
			// parameter. Slot 1 is always the receiver; later slots follow the C# parameter order.
			LuaRegister[] regs = new LuaRegister[]
			{
				new LuaRegister() { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister() { name = "isType", function = CreateIsType<RiggedModel>() },
				
				new LuaRegister() 
				{
					name = "ComputeAnimationAABB",
					function = (state) =>
					{
						try
						{
							RiggedModel val = this.api.CheckObj<RiggedModel>( lua, 1 );
							// CheckVal returns a raw byte pointer, and it is read here as a
							// Matrix. The script must pass a value holding a Matrix layout in slot
							// 2, because the cast does not check the size or the type.
							Matrix worldTransform =  *(Matrix*)this.api.CheckVal( lua, 2 );
							Matrix[] xnaPose = this.api.CheckObj<Matrix[]>( lua, 3 );
							List<Vector2> AnimsIE = this.api.CheckObj<List<Vector2>>( lua, 4 );
							// The AABB result is not pushed. It is written into the value the
							// caller supplied in slot 5, so the function returns 0 and the caller
							// reads its own slot 5 buffer afterwards.
							AABB result = val.ComputeAnimationAABB( worldTransform, xnaPose, AnimsIE );
							*(AABB*)this.api.CheckVal( lua, 5 ) = result;
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "ComputeAnimationAABB_0",
					function = (state) =>
					{
						try
						{
							RiggedModel val = this.api.CheckObj<RiggedModel>( lua, 1 );
							// CheckInteger yields a 64-bit Lua integer. The int cast keeps only
							// the low 32 bits, so 4294967297 arrives as 1.
							int part = (int)lua.CheckInteger( 2 );
							Matrix worldTransform =  *(Matrix*)this.api.CheckVal( lua, 3 );
							Matrix[] xnaPose = this.api.CheckObj<Matrix[]>( lua, 4 );
							List<Vector2> AnimsIE = this.api.CheckObj<List<Vector2>>( lua, 5 );
							AABB result = val.ComputeAnimationAABB( part, worldTransform, xnaPose, AnimsIE );
							*(AABB*)this.api.CheckVal( lua, 6 ) = result;
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "GetMeshIndex",
					function = (state) =>
					{
						try
						{
							RiggedModel val = this.api.CheckObj<RiggedModel>( lua, 1 );
							string name = lua.CheckString( 2 );
							// The index from GetMeshIndex goes back to the script unchanged,
							// including any value GetMeshIndex uses to report a missing name.
							int result = val.GetMeshIndex( name );
							this.lua.PushInteger( result );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 1;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_WorldView",
					function = (state) =>
					{
						try
						{
							// Value-type getters in this file share one pattern. The caller passes
							// a preallocated value in slot 2, the field is copied into it, and
							// nothing is returned on the stack.
							RiggedModel val = this.api.CheckObj<RiggedModel>( lua, 1 );
							*(Matrix*)this.api.CheckVal( lua, 2 ) = val.WorldView;
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() 
				{
					name = "get_skeleton",
					function = (state) =>
					{
						try
						{
							RiggedModel val = this.api.CheckObj<RiggedModel>( lua, 1 );
							// Reference-type fields go through SetObj into slot 2 rather than
							// being pushed, matching the output-slot pattern used for value types.
							this.api.SetObj( lua, 2, val.skeleton );
						}
						catch( Exception ex )
						{
							HandleError( ex );
						}
						return 0;
					}
				},
				
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister()
			};
			metaObj = this.api.AddGenType( typeof( RiggedModel ), metaName, regs, 0 );
			metaObj.SetGlobal( shortName );
			return metaObj;
		}
	}
}
