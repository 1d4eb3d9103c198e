namespace MonsterGenerated.Lua
{
	using System;
	using KeraLua;
	using Monster.Memory;
	using Monster.Engine;
	using Monster.Debug;
	using Monster.Engine.Meta;

	/// <summary>
	/// WARNING: GENERATED FILE - DO NOT EDIT MANUALLY!
	/// </summary>
	internal partial class Bindings
	{
		private readonly Lua lua;
		private readonly LuaApi api;

		private void HandleError(Exception e)
		{
			this.api.DisplayError(e);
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
