/*
 * Builds the Lua-side bindings for the Microsoft.Xna.Framework Matrix, Vector2 and Vector3
 * structs, one builder method per type, and all three follow the same steps. Each builder fills an
 * array that pairs script-visible names with handler methods. It then hands that array and the CLR
 * type to api.AddGenType, calls SetGlobal(shortName) on the result and returns it. A local GetMeta
 * function shares the builder's metaObj variable with the registration step. GetMeta is created
 * while metaObj is still null and reads the variable only when invoked, so it sees the LuaMeta
 * from AddGenType if it runs afterwards. The builders share no local state; what they have in
 * common comes from the class members api, closeFunc, gcFunc, CreateReserve and _meta.
 */
using Monster.Engine;
using static Monster.Engine.LuaApi;
using KeraLua;
using Microsoft.Xna.Framework;

namespace MonsterGenerated.Lua {
	internal partial class Bindings {

		/// <summary>
		/// Returns the LuaMeta for Matrix. metaName goes only to AddGenType and shortName only to
		/// SetGlobal, so the two may differ. genMeta, elementMeta and elementArrMeta default to
		/// null, and this method uses them only as pass-through arguments to _meta inside GetMeta.
		/// </summary>
		LuaMeta Generate_Microsoft_Xna_Framework_Matrix(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
			// Declared as null before GetMeta exists, so the closure captures the variable itself
			// rather than its current value. The assignment from AddGenType further down is what
			// later calls of GetMeta observe.
			LuaMeta metaObj = null;

			// Expression-bodied local function, so each call re-reads metaObj and re-runs
			// GetCustomAttributes(false), and nothing here caches the result.
			// GetCustomAttributes(false) returns only attributes declared directly on the type and
			// skips inherited ones. The nested type goes to _meta directly, while the attributes
			// are read from its enclosing type rather than from the nested one. If GetMeta ran
			// before AddGenType returned, it would pass a null metaObj.
			LuaMeta GetMeta() => _meta(metaObj, typeof(Aacdcd51216f914794ca5109151d14b51d4beb22774827b11d6150db1a2a8e6c.Leca1e4ce3ac60be04ffdd8f5232bc5879e3b9b5e), typeof(Aacdcd51216f914794ca5109151d14b51d4beb22774827b11d6150db1a2a8e6c).GetCustomAttributes(false), genMeta, elementMeta, elementArrMeta);

			// Each entry pairs a script-visible name with a handler, and every name is distinct.
			// Where a base name repeats, the later entries carry _0 or _1 suffixes, as in Multiply
			// and Multiply_0, or CreateScale through CreateScale_1. Properties appear as get_/set_
			// pairs. All sixteen elements M11 to M44 are writable, as are Backward, Down, Forward,
			// Left, Right, Translation and Up, while Identity has only a getter. Both __close and
			// free map to closeFunc, so an explicit free from script runs the same code as the
			// __close metamethod, and __gc receives gcFunc. The trailing default entry has a null
			// name, the Lua convention for ending a register list.
			LuaRegister[] regs = new LuaRegister[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(GetMeta) },
				new LuaRegister() { name = "Multiply", function =  Generate_Matrix_Multiply },
				new LuaRegister() { name = "ToFloatArray", function =  Generate_Matrix_ToFloatArray },
				new LuaRegister() { name = "Negate", function =  Generate_Matrix_Negate },
				new LuaRegister() { name = "Subtract", function =  Generate_Matrix_Subtract },
				new LuaRegister() { name = "ToString", function =  Generate_Matrix_ToString },
				new LuaRegister() { name = "Transpose", function =  Generate_Matrix_Transpose },
				new LuaRegister() { name = "Add", function =  Generate_Matrix_Add },
				new LuaRegister() { name = "CreateFromAxisAngle", function =  Generate_Matrix_CreateFromAxisAngle },
				new LuaRegister() { name = "CreateFromYawPitchRoll", function =  Generate_Matrix_CreateFromYawPitchRoll },
				new LuaRegister() { name = "CreateLookAt", function =  Generate_Matrix_CreateLookAt },
				new LuaRegister() { name = "CreateOrthographic", function =  Generate_Matrix_CreateOrthographic },
				new LuaRegister() { name = "CreateOrthographicOffCenter", function =  Generate_Matrix_CreateOrthographicOffCenter },
				new LuaRegister() { name = "CreatePerspective", function =  Generate_Matrix_CreatePerspective },
				new LuaRegister() { name = "CreatePerspectiveFieldOfView", function =  Generate_Matrix_CreatePerspectiveFieldOfView },
				new LuaRegister() { name = "CreatePerspectiveOffCenter", function =  Generate_Matrix_CreatePerspectiveOffCenter },
				new LuaRegister() { name = "CreateRotationX", function =  Generate_Matrix_CreateRotationX },
				new LuaRegister() { name = "CreateRotationY", function =  Generate_Matrix_CreateRotationY },
				new LuaRegister() { name = "CreateRotationZ", function =  Generate_Matrix_CreateRotationZ },
				new LuaRegister() { name = "CreateScale", function =  Generate_Matrix_CreateScale },
				new LuaRegister() { name = "CreateScale_0", function =  Generate_Matrix_CreateScale_0 },
				new LuaRegister() { name = "CreateScale_1", function =  Generate_Matrix_CreateScale_1 },
				new LuaRegister() { name = "CreateTranslation", function =  Generate_Matrix_CreateTranslation },
				new LuaRegister() { name = "CreateTranslation_0", function =  Generate_Matrix_CreateTranslation_0 },
				new LuaRegister() { name = "CreateWorld", function =  Generate_Matrix_CreateWorld },
				new LuaRegister() { name = "Determinant", function =  Generate_Matrix_Determinant },
				new LuaRegister() { name = "Divide", function =  Generate_Matrix_Divide },
				new LuaRegister() { name = "Divide_0", function =  Generate_Matrix_Divide_0 },
				new LuaRegister() { name = "Equals", function =  Generate_Matrix_Equals },
				new LuaRegister() { name = "GetHashCode", function =  Generate_Matrix_GetHashCode },
				new LuaRegister() { name = "Invert", function =  Generate_Matrix_Invert },
				new LuaRegister() { name = "Lerp", function =  Generate_Matrix_Lerp },
				new LuaRegister() { name = "Multiply_0", function =  Generate_Matrix_Multiply_0 },
				new LuaRegister() { name = "create", function =  Generate_Matrix_create },
				new LuaRegister() { name = "create_0", function =  Generate_Matrix_create_0 },
				new LuaRegister() { name = "set_Item", function =  Generate_Matrix_set_Item },
				new LuaRegister() { name = "get_Item", function =  Generate_Matrix_get_Item },
				new LuaRegister() { name = "set_Item_0", function =  Generate_Matrix_set_Item_0 },
				new LuaRegister() { name = "get_Item_0", function =  Generate_Matrix_get_Item_0 },
				new LuaRegister() { name = "set_Backward", function =  Generate_Matrix_set_Backward },
				new LuaRegister() { name = "get_Backward", function =  Generate_Matrix_get_Backward },
				new LuaRegister() { name = "set_Down", function =  Generate_Matrix_set_Down },
				new LuaRegister() { name = "get_Down", function =  Generate_Matrix_get_Down },
				new LuaRegister() { name = "set_Forward", function =  Generate_Matrix_set_Forward },
				new LuaRegister() { name = "get_Forward", function =  Generate_Matrix_get_Forward },
				new LuaRegister() { name = "get_Identity", function =  Generate_Matrix_get_Identity },
				new LuaRegister() { name = "set_Left", function =  Generate_Matrix_set_Left },
				new LuaRegister() { name = "get_Left", function =  Generate_Matrix_get_Left },
				new LuaRegister() { name = "set_Right", function =  Generate_Matrix_set_Right },
				new LuaRegister() { name = "get_Right", function =  Generate_Matrix_get_Right },
				new LuaRegister() { name = "set_Translation", function =  Generate_Matrix_set_Translation },
				new LuaRegister() { name = "get_Translation", function =  Generate_Matrix_get_Translation },
				new LuaRegister() { name = "set_Up", function =  Generate_Matrix_set_Up },
				new LuaRegister() { name = "get_Up", function =  Generate_Matrix_get_Up },
				new LuaRegister() { name = "set_M11", function =  Generate_Matrix_set_M11 },
				new LuaRegister() { name = "get_M11", function =  Generate_Matrix_get_M11 },
				new LuaRegister() { name = "set_M12", function =  Generate_Matrix_set_M12 },
				new LuaRegister() { name = "get_M12", function =  Generate_Matrix_get_M12 },
				new LuaRegister() { name = "set_M13", function =  Generate_Matrix_set_M13 },
				new LuaRegister() { name = "get_M13", function =  Generate_Matrix_get_M13 },
				new LuaRegister() { name = "set_M14", function =  Generate_Matrix_set_M14 },
				new LuaRegister() { name = "get_M14", function =  Generate_Matrix_get_M14 },
				new LuaRegister() { name = "set_M21", function =  Generate_Matrix_set_M21 },
				new LuaRegister() { name = "get_M21", function =  Generate_Matrix_get_M21 },
				new LuaRegister() { name = "set_M22", function =  Generate_Matrix_set_M22 },
				new LuaRegister() { name = "get_M22", function =  Generate_Matrix_get_M22 },
				new LuaRegister() { name = "set_M23", function =  Generate_Matrix_set_M23 },
				new LuaRegister() { name = "get_M23", function =  Generate_Matrix_get_M23 },
				new LuaRegister() { name = "set_M24", function =  Generate_Matrix_set_M24 },
				new LuaRegister() { name = "get_M24", function =  Generate_Matrix_get_M24 },
				new LuaRegister() { name = "set_M31", function =  Generate_Matrix_set_M31 },
				new LuaRegister() { name = "get_M31", function =  Generate_Matrix_get_M31 },
				new LuaRegister() { name = "set_M32", function =  Generate_Matrix_set_M32 },
				new LuaRegister() { name = "get_M32", function =  Generate_Matrix_get_M32 },
				new LuaRegister() { name = "set_M33", function =  Generate_Matrix_set_M33 },
				new LuaRegister() { name = "get_M33", function =  Generate_Matrix_get_M33 },
				new LuaRegister() { name = "set_M34", function =  Generate_Matrix_set_M34 },
				new LuaRegister() { name = "get_M34", function =  Generate_Matrix_get_M34 },
				new LuaRegister() { name = "set_M41", function =  Generate_Matrix_set_M41 },
				new LuaRegister() { name = "get_M41", function =  Generate_Matrix_get_M41 },
				new LuaRegister() { name = "set_M42", function =  Generate_Matrix_set_M42 },
				new LuaRegister() { name = "get_M42", function =  Generate_Matrix_get_M42 },
				new LuaRegister() { name = "set_M43", function =  Generate_Matrix_set_M43 },
				new LuaRegister() { name = "get_M43", function =  Generate_Matrix_get_M43 },
				new LuaRegister() { name = "set_M44", function =  Generate_Matrix_set_M44 },
				new LuaRegister() { name = "get_M44", function =  Generate_Matrix_get_M44 },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			// Registration happens only after regs is complete, and this is also the point where
			// metaObj stops being null for GetMeta. The last argument is 64 here, 8 for Vector2
			// and 12 for Vector3, and is passed through unchanged.
			metaObj = api.AddGenType(typeof(Matrix), metaName, regs, 64);
			// Called on the object AddGenType returned, so it can only run after the type and its
			// register list have been added.
			metaObj.SetGlobal(shortName);

			// Callers receive the same object that GetMeta passes to _meta.
			return metaObj;
		}

		/// <summary>
		/// Builds the Vector2 binding in the same three steps as the Matrix builder: fill the
		/// register list, add the type, set the global. The optional pass-through parameters reach
		/// only _meta, exactly as there.
		/// </summary>
		LuaMeta Generate_Microsoft_Xna_Framework_Vector2(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
			LuaMeta metaObj = null;

			// Same lazy read of metaObj as in the Matrix builder, with its own pair of nested and
			// enclosing types. Attributes again come from the enclosing type.
			LuaMeta GetMeta() => _meta(metaObj, typeof(Bfc1b5a123b7110243d4ec0f4b15578923f9af65b5408f270084bcea4e76b3d21.L7e29c73dde210f33498d57f3c51cb55d33bcf875), typeof(Bfc1b5a123b7110243d4ec0f4b15578923f9af65b5408f270084bcea4e76b3d21).GetCustomAttributes(false), genMeta, elementMeta, elementArrMeta);

			// The plain TransformNormal name is bound to the Generate_Vector2_TransformNormal_0
			// handler, and it is the only TransformNormal entry in this list. Ceiling, Divide,
			// Floor, Multiply, Normalize and Round each have a second _0 entry, and create has
			// create_0. Zero, One, UnitX and UnitY expose only getters, while X and Y have both
			// get_ and set_ entries. The __close, free and __gc entries and the null-name
			// terminator match the Matrix list.
			LuaRegister[] regs = new LuaRegister[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(GetMeta) },
				new LuaRegister() { name = "TransformNormal", function =  Generate_Vector2_TransformNormal_0 },
				new LuaRegister() { name = "Add", function =  Generate_Vector2_Add },
				new LuaRegister() { name = "Barycentric", function =  Generate_Vector2_Barycentric },
				new LuaRegister() { name = "CatmullRom", function =  Generate_Vector2_CatmullRom },
				new LuaRegister() { name = "Ceiling", function =  Generate_Vector2_Ceiling },
				new LuaRegister() { name = "Ceiling_0", function =  Generate_Vector2_Ceiling_0 },
				new LuaRegister() { name = "Clamp", function =  Generate_Vector2_Clamp },
				new LuaRegister() { name = "Distance", function =  Generate_Vector2_Distance },
				new LuaRegister() { name = "DistanceSquared", function =  Generate_Vector2_DistanceSquared },
				new LuaRegister() { name = "Divide", function =  Generate_Vector2_Divide },
				new LuaRegister() { name = "Divide_0", function =  Generate_Vector2_Divide_0 },
				new LuaRegister() { name = "Dot", function =  Generate_Vector2_Dot },
				new LuaRegister() { name = "Equals", function =  Generate_Vector2_Equals },
				new LuaRegister() { name = "Floor", function =  Generate_Vector2_Floor },
				new LuaRegister() { name = "Floor_0", function =  Generate_Vector2_Floor_0 },
				new LuaRegister() { name = "GetHashCode", function =  Generate_Vector2_GetHashCode },
				new LuaRegister() { name = "Hermite", function =  Generate_Vector2_Hermite },
				new LuaRegister() { name = "Length", function =  Generate_Vector2_Length },
				new LuaRegister() { name = "LengthSquared", function =  Generate_Vector2_LengthSquared },
				new LuaRegister() { name = "Lerp", function =  Generate_Vector2_Lerp },
				new LuaRegister() { name = "LerpPrecise", function =  Generate_Vector2_LerpPrecise },
				new LuaRegister() { name = "Max", function =  Generate_Vector2_Max },
				new LuaRegister() { name = "Min", function =  Generate_Vector2_Min },
				new LuaRegister() { name = "Multiply", function =  Generate_Vector2_Multiply },
				new LuaRegister() { name = "Multiply_0", function =  Generate_Vector2_Multiply_0 },
				new LuaRegister() { name = "Negate", function =  Generate_Vector2_Negate },
				new LuaRegister() { name = "Normalize", function =  Generate_Vector2_Normalize },
				new LuaRegister() { name = "Normalize_0", function =  Generate_Vector2_Normalize_0 },
				new LuaRegister() { name = "Reflect", function =  Generate_Vector2_Reflect },
				new LuaRegister() { name = "Round", function =  Generate_Vector2_Round },
				new LuaRegister() { name = "Round_0", function =  Generate_Vector2_Round_0 },
				new LuaRegister() { name = "SmoothStep", function =  Generate_Vector2_SmoothStep },
				new LuaRegister() { name = "Subtract", function =  Generate_Vector2_Subtract },
				new LuaRegister() { name = "ToString", function =  Generate_Vector2_ToString },
				new LuaRegister() { name = "Transform", function =  Generate_Vector2_Transform },
				new LuaRegister() { name = "create", function =  Generate_Vector2_create },
				new LuaRegister() { name = "create_0", function =  Generate_Vector2_create_0 },
				new LuaRegister() { name = "get_Zero", function =  Generate_Vector2_get_Zero },
				new LuaRegister() { name = "get_One", function =  Generate_Vector2_get_One },
				new LuaRegister() { name = "get_UnitX", function =  Generate_Vector2_get_UnitX },
				new LuaRegister() { name = "get_UnitY", function =  Generate_Vector2_get_UnitY },
				new LuaRegister() { name = "set_X", function =  Generate_Vector2_set_X },
				new LuaRegister() { name = "get_X", function =  Generate_Vector2_get_X },
				new LuaRegister() { name = "set_Y", function =  Generate_Vector2_set_Y },
				new LuaRegister() { name = "get_Y", function =  Generate_Vector2_get_Y },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			// Adds Vector2 under its own metaName. From here on, GetMeta in this builder sees a
			// non-null metaObj.
			metaObj = api.AddGenType(typeof(Vector2), metaName, regs, 8);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}

		/// <summary>
		/// Builds the Vector3 binding with the same structure as the other two builders; only the
		/// type, the register list and the final AddGenType argument change.
		/// </summary>
		LuaMeta Generate_Microsoft_Xna_Framework_Vector3(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
			LuaMeta metaObj = null;

			// A separate closure from those in the other builders: it captures this method's own
			// metaObj, so it never passes another type's LuaMeta to _meta.
			LuaMeta GetMeta() => _meta(metaObj, typeof(A16cacbca98a25d554b551a738f47c5f15c2ff05d7e4f6c5da9e9285e974e4bca.Le38933517415a10758fbee2d5ac111be4d6dd4a9), typeof(A16cacbca98a25d554b551a738f47c5f15c2ff05d7e4f6c5da9e9285e974e4bca).GetCustomAttributes(false), genMeta, elementMeta, elementArrMeta);

			// Beyond the Vector2 set, Vector3 adds Cross and a third constructor entry, create_1.
			// TransformNormal here is bound to Generate_Vector3_TransformNormal_2, again as the
			// sole TransformNormal entry. Of the properties, only X, Y and Z are writable. Zero,
			// One, UnitX, UnitY, UnitZ and the six direction vectors Up, Down, Right, Left,
			// Forward and Backward are get-only, unlike Matrix, where the direction properties
			// also have setters.
			LuaRegister[] regs = new LuaRegister[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(GetMeta) },
				new LuaRegister() { name = "TransformNormal", function =  Generate_Vector3_TransformNormal_2 },
				new LuaRegister() { name = "Add", function =  Generate_Vector3_Add },
				new LuaRegister() { name = "Barycentric", function =  Generate_Vector3_Barycentric },
				new LuaRegister() { name = "CatmullRom", function =  Generate_Vector3_CatmullRom },
				new LuaRegister() { name = "Ceiling", function =  Generate_Vector3_Ceiling },
				new LuaRegister() { name = "Ceiling_0", function =  Generate_Vector3_Ceiling_0 },
				new LuaRegister() { name = "Clamp", function =  Generate_Vector3_Clamp },
				new LuaRegister() { name = "Cross", function =  Generate_Vector3_Cross },
				new LuaRegister() { name = "Distance", function =  Generate_Vector3_Distance },
				new LuaRegister() { name = "DistanceSquared", function =  Generate_Vector3_DistanceSquared },
				new LuaRegister() { name = "Divide", function =  Generate_Vector3_Divide },
				new LuaRegister() { name = "Divide_0", function =  Generate_Vector3_Divide_0 },
				new LuaRegister() { name = "Dot", function =  Generate_Vector3_Dot },
				new LuaRegister() { name = "Equals", function =  Generate_Vector3_Equals },
				new LuaRegister() { name = "Floor", function =  Generate_Vector3_Floor },
				new LuaRegister() { name = "Floor_0", function =  Generate_Vector3_Floor_0 },
				new LuaRegister() { name = "GetHashCode", function =  Generate_Vector3_GetHashCode },
				new LuaRegister() { name = "Hermite", function =  Generate_Vector3_Hermite },
				new LuaRegister() { name = "Length", function =  Generate_Vector3_Length },
				new LuaRegister() { name = "LengthSquared", function =  Generate_Vector3_LengthSquared },
				new LuaRegister() { name = "Lerp", function =  Generate_Vector3_Lerp },
				new LuaRegister() { name = "LerpPrecise", function =  Generate_Vector3_LerpPrecise },
				new LuaRegister() { name = "Max", function =  Generate_Vector3_Max },
				new LuaRegister() { name = "Min", function =  Generate_Vector3_Min },
				new LuaRegister() { name = "Multiply", function =  Generate_Vector3_Multiply },
				new LuaRegister() { name = "Multiply_0", function =  Generate_Vector3_Multiply_0 },
				new LuaRegister() { name = "Negate", function =  Generate_Vector3_Negate },
				new LuaRegister() { name = "Normalize", function =  Generate_Vector3_Normalize },
				new LuaRegister() { name = "Normalize_0", function =  Generate_Vector3_Normalize_0 },
				new LuaRegister() { name = "Reflect", function =  Generate_Vector3_Reflect },
				new LuaRegister() { name = "Round", function =  Generate_Vector3_Round },
				new LuaRegister() { name = "Round_0", function =  Generate_Vector3_Round_0 },
				new LuaRegister() { name = "SmoothStep", function =  Generate_Vector3_SmoothStep },
				new LuaRegister() { name = "Subtract", function =  Generate_Vector3_Subtract },
				new LuaRegister() { name = "ToString", function =  Generate_Vector3_ToString },
				new LuaRegister() { name = "Transform", function =  Generate_Vector3_Transform },
				new LuaRegister() { name = "create", function =  Generate_Vector3_create },
				new LuaRegister() { name = "create_0", function =  Generate_Vector3_create_0 },
				new LuaRegister() { name = "create_1", function =  Generate_Vector3_create_1 },
				new LuaRegister() { name = "get_Zero", function =  Generate_Vector3_get_Zero },
				new LuaRegister() { name = "get_One", function =  Generate_Vector3_get_One },
				new LuaRegister() { name = "get_UnitX", function =  Generate_Vector3_get_UnitX },
				new LuaRegister() { name = "get_UnitY", function =  Generate_Vector3_get_UnitY },
				new LuaRegister() { name = "get_UnitZ", function =  Generate_Vector3_get_UnitZ },
				new LuaRegister() { name = "get_Up", function =  Generate_Vector3_get_Up },
				new LuaRegister() { name = "get_Down", function =  Generate_Vector3_get_Down },
				new LuaRegister() { name = "get_Right", function =  Generate_Vector3_get_Right },
				new LuaRegister() { name = "get_Left", function =  Generate_Vector3_get_Left },
				new LuaRegister() { name = "get_Forward", function =  Generate_Vector3_get_Forward },
				new LuaRegister() { name = "get_Backward", function =  Generate_Vector3_get_Backward },
				new LuaRegister() { name = "set_X", function =  Generate_Vector3_set_X },
				new LuaRegister() { name = "get_X", function =  Generate_Vector3_get_X },
				new LuaRegister() { name = "set_Y", function =  Generate_Vector3_set_Y },
				new LuaRegister() { name = "get_Y", function =  Generate_Vector3_get_Y },
				new LuaRegister() { name = "set_Z", function =  Generate_Vector3_set_Z },
				new LuaRegister() { name = "get_Z", function =  Generate_Vector3_get_Z },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			// The last argument is 12. As in the other builders, metaObj is assigned here from the
			// result, which is what GetMeta reads afterwards.
			metaObj = api.AddGenType(typeof(Vector3), metaName, regs, 12);
			metaObj.SetGlobal(shortName);

			// Returned only after SetGlobal(shortName) has been called on it, the same ordering as
			// the other two builders.
			return metaObj;
		}
	}
}
