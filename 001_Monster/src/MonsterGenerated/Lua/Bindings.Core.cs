namespace MonsterGenerated.Lua
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using KeraLua;
	using Monster.Engine;

	/// <summary>
	/// WARNING: GENERATED FILE - DO NOT EDIT MANUALLY!
	/// </summary>
	internal partial class Bindings
	{
		private readonly Lua lua;
		private readonly LuaApi api;
		private readonly LuaFunction gcFunc;
		private readonly LuaFunction closeFunc;

		/// <summary>
		/// Every Generate_ method by name, found once by reflection.
		/// </summary>
		private static readonly Dictionary<string, MethodInfo> generators = FindGenerators();

		internal Bindings(LuaApi api, Lua lua)
		{
			this.api = api;
			this.lua = lua;
			gcFunc = api.freeFunc;
			closeFunc = api.freeFunc;
		}

		private static Dictionary<string, MethodInfo> FindGenerators()
		{
			var found = new Dictionary<string, MethodInfo>();
			foreach (var method in typeof(Bindings).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
			{
				if (method.Name.StartsWith("Generate_") && method.ReturnType == typeof(LuaApi.LuaMeta) && method.GetParameters().Length == 5)
					found[method.Name.Substring(9)] = method;
			}
			return found;
		}

		internal static bool CanGenerate(string name)
		{
			return generators.ContainsKey(name);
		}

		/// <summary>
		/// Runs the type's Generate_ method (Generate_List for a List), or gives null when it has none.
		/// </summary>
		internal LuaApi.LuaMeta Generate(Type type, string name, string shortName)
		{
			if (!generators.TryGetValue(name, out var method))
			{
				if (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(List<>) || !generators.TryGetValue("List", out method))
					return null;
				method = method.MakeGenericMethod(type.GetGenericArguments());
			}
			try
			{
				return (LuaApi.LuaMeta)method.Invoke(this, new object[] { name, shortName, null, null, null });
			}
			catch (TargetInvocationException e) when (e.InnerException != null)
			{
				throw e.InnerException;
			}
		}

		private int HandleError(Exception e)
		{
			this.api.DisplayError(e);
			return 0;
		}

		private LuaFunction CreateReserve(Func<LuaApi.LuaMeta> metaObj)
		{
			return (IntPtr state) =>
			{
				int count = lua.GetTop() > 0 ? (int)lua.CheckInteger(1) : 1;
				LuaApi.LuaMeta meta = metaObj();

				for (int i = 0; i < count; i++)
					meta.BindNew();

				return count;
			};
		}

		private LuaFunction CreateIsType<T>()
		{
			return (IntPtr state) =>
			{
				try
				{
					this.lua.PushBoolean((this.api.IsType<T>(this.lua, 1)));
				}
				catch (Exception e)
				{
					HandleError(e);
				}

				return 1;
			};
		}
	}
}
