using Monster.Engine;
using Monster.Scene;
using Monster.Graphics;

using static Monster.Engine.LuaApi;

using KeraLua;
using System;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        /// <summary>
        /// Registers ObjectTypeOrder as a Lua type whose members are read-only get_ functions. Each
        /// function pushes one enum value as an integer, and the type is published as a global
        /// named shortName.
        /// </summary>
        private LuaMeta Generate_Monster_Scene_ObjectTypeOrder(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            // This stays null until AddGenType returns below, so anything that calls GetMeta
            // before then gets null rather than the meta.
            LuaMeta metaObj = null;
            // Local function so the reserve entry reads metaObj when it is called, not now;
            // metaObj is still null while this array is built and is only assigned after
            // AddGenType returns.
            LuaMeta GetMeta() { return metaObj; }
            // Each get_ entry is its own closure over this Bindings instance. None of them reads
            // the state pointer; all of them push onto the shared lua field.
            LuaRegister[] metaMembers = new LuaRegister[]{
                new LuaRegister() { name = "reserve", function = CreateReserve(GetMeta) },
                new LuaRegister() { name = "get_NONE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        // The try block keeps any exception from leaving the callback. The catch passes it to
        // HandleError, and execution then carries on to the return.
        try
      { 
        // Enum members cross into Lua as plain integers, because PushInteger takes a 64-bit Lua
        // integer. Scripts therefore compare these values numerically, not by name.
        lua.PushInteger((long)(int)(ObjectTypeOrder.NONE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      // The declared result count is 1 whether the try block finished or the catch ran.
      return 1;
    })},
                new LuaRegister() { name = "get_CHAMBER_DECAL", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        // The cast goes through int before long, so the number pushed is the member's numeric
        // value. For example, a member defined as 7 arrives in Lua as 7.
        lua.PushInteger((long)(int)(ObjectTypeOrder.CHAMBER_DECAL));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_EXIT_SIGN", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        // These constant getters read no arguments, so anything a script passes to them is
        // ignored.
        lua.PushInteger((long)(int)(ObjectTypeOrder.EXIT_SIGN));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_GENERIC_INTERACTION", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.GENERIC_INTERACTION));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_GLASS_WALL_UPDATE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.GLASS_WALL_UPDATE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_SEQUENCE_CODE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.SEQUENCE_CODE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_CHAMBER", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.CHAMBER));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_LIGHTNING_BOLT", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.LIGHTNING_BOLT));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_REVERB_ZONE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.REVERB_ZONE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_AMBIENT_SOUND", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.AMBIENT_SOUND));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_PARALLAX", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.PARALLAX));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_LIGHT", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.LIGHT));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_MARKER", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.MARKER));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_TILEMAP_MORPH", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.TILEMAP_MORPH));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_LEVEL_SUMMARY", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.LEVEL_SUMMARY));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_GROWING_TENTACLE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.GROWING_TENTACLE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_MORPH_MASK", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.MORPH_MASK));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_BLOCK_DOOR", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.BLOCK_DOOR));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_JAMMER_RECEIVER", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.JAMMER_RECEIVER));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_PORTAL", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.PORTAL));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_SEQUENCE_ENTRANCE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.SEQUENCE_ENTRANCE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_C4", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.C4));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_DOT_MATRIX_DISPLAY", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.DOT_MATRIX_DISPLAY));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_ELEVATOR_RAILS", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.ELEVATOR_RAILS));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_SENTRY_SEATING", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.SENTRY_SEATING));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_GOAL", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.GOAL));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_HIVE_PLACE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.HIVE_PLACE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_COCOON", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.COCOON));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_TREE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.TREE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_DESTRUCTIBLE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.DESTRUCTIBLE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_PALM_SCANNER", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.PALM_SCANNER));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_PALM_READER", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.PALM_READER));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_OBSTACLE_DESTRUCTIBLE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.OBSTACLE_DESTRUCTIBLE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_PLAIN_DOOR", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.PLAIN_DOOR));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_LASER_BEAM", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.LASER_BEAM));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_SWITCH", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.SWITCH));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_POWER_NODE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.POWER_NODE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_NUCLEAR_GENERATOR", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.NUCLEAR_GENERATOR));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_NUCLEAR_CORE_DISPENSER", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.NUCLEAR_CORE_DISPENSER));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_UPGRADE_CONTAINER", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.UPGRADE_CONTAINER));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_LAMP", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.LAMP));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_OBSTACLE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.OBSTACLE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_JAMMER", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.JAMMER));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_GLASS_WALL", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.GLASS_WALL));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_RIVET", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.RIVET));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_MINECART", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.MINECART));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_DOOR", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.DOOR));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_FLOODGATE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.FLOODGATE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_NUCLEAR_CORE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.NUCLEAR_CORE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_TURRET", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.TURRET));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_STICKY_BOMB", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.STICKY_BOMB));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_MECH", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.MECH));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_MISSILE_TANK", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.MISSILE_TANK));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_MONSTER", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.MONSTER));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_HUMAN", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.HUMAN));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_HUMAN_CORPSE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.HUMAN_CORPSE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_ELEVATOR", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.ELEVATOR));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_VERLET", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.VERLET));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_VERLET_PLANT", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.VERLET_PLANT));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_SIMPLE_PLANT", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.SIMPLE_PLANT));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_SENTRY_DRONE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.SENTRY_DRONE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_SCOUT_DRONE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.SCOUT_DRONE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_PLAIN_DOOR_FOREGROUND", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.PLAIN_DOOR_FOREGROUND));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_DOOR_FOREGROUND", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.DOOR_FOREGROUND));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_TURBINE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.TURBINE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_WATER", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.WATER));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_RAIN_SPLASHES", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.RAIN_SPLASHES));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_FOG", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.FOG));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_PORTAL_FOREGROUND", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.PORTAL_FOREGROUND));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_ETERNAL_FOG", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.ETERNAL_FOG));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_TOOLTIP_TRIGGER", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.TOOLTIP_TRIGGER));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_GENERIC_INTERACTION_ZOOMED_IN", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.GENERIC_INTERACTION_ZOOMED_IN));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_SCRIPTED_OBJECT", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.SCRIPTED_OBJECT));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_INSTAKILL_GRID", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.INSTAKILL_GRID));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_VERLET_LAMP_STRIP", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ObjectTypeOrder.VERLET_LAMP_STRIP));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "__close", function = closeFunc},
                new LuaRegister() { name = "__gc", function = gcFunc},
                new LuaRegister() { name = "free", function = closeFunc},
                new LuaRegister(),
            };
            // The list must end with the default LuaRegister entry, which acts as the terminator
            // when the members are registered. The last argument is 4 for both enum types here and
            // 0 for the plain classes.
            metaObj = api.AddGenType(typeof(ObjectTypeOrder), metaName, metaMembers, 4); //Enum.
            // Publishing the global only after AddGenType means scripts never see the name bound
            // to a half-built meta.
            metaObj.SetGlobal(shortName); //Sets the class reference in the LUA state.
            // The returned meta is the same object now bound to the global shortName.
            return metaObj;
        }
        /// <summary>
        /// Exposes the static helper ObjectTypeOrderTools. It has no reserve, isType or finalizer
        /// entries, because it never has instances.
        /// </summary>
        private LuaMeta Generate_Monster_Scene_ObjectTypeOrderTools(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            // There is no GetMeta local here, because without a reserve entry nothing needs to
            // read metaObj later.
            LuaMeta metaObj = null;
            // Only IsSavedAsProgress and the terminator are listed. With no create entry, nothing
            // here makes an instance, so there are no __close, __gc or free entries either.
            LuaRegister[] metaMembers = new LuaRegister[]{
                new LuaRegister() { name = "IsSavedAsProgress", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        byte isSavedAsProgress = (api.CheckObj<bool>(lua, 1)) ? (byte)1 : (byte)0; //Get check type of GENERIC and try to get primitive value;
        // Argument 1 is read as a Lua integer and cast straight to ObjectTypeOrder with no range
        // test. A number that matches no member still reaches IsSavedAsProgress as an undefined
        // enum value.
        lua.PushBoolean((bool)ObjectTypeOrderTools.IsSavedAsProgress((ObjectTypeOrder)(int)lua.CheckInteger(1)));
      }
      catch(Exception ex)
      {
        // A failed argument read or a throw from IsSavedAsProgress ends up here, and the count
        // below still reports one result.
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister(),
            };
            metaObj = api.AddGenType(typeof(ObjectTypeOrderTools), metaName, metaMembers, 0); //Just a class with static memebers and methods.
            metaObj.SetGlobal(shortName); //Sets the class reference in the LUA state.
            return metaObj;
        }
        /// <summary>
        /// Registers ParallaxType the same way as ObjectTypeOrder: one get_ function per member,
        /// each returning its integer value.
        /// </summary>
        private LuaMeta Generate_Monster_Scene_ParallaxType(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            // This is the same deferred lookup as in the ObjectTypeOrder binding: reserve reads
            // metaObj only when it is invoked, which is after the assignment below.
            LuaMeta GetMeta() { return metaObj; }
            LuaRegister[] metaMembers = new LuaRegister[]{
                new LuaRegister() { name = "reserve", function = CreateReserve(GetMeta) },
                new LuaRegister() { name = "get_INVALID", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        // INVALID and NONE are separate members, so a script testing for "no parallax" has to pick
        // which of the two numbers it compares against.
        lua.PushInteger((long)(int)(ParallaxType.INVALID));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_NONE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ParallaxType.NONE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_SINGLE", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ParallaxType.SINGLE));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_REPEAT_X", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ParallaxType.REPEAT_X));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_REPEAT_Y", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ParallaxType.REPEAT_Y));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "get_REPEAT", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        lua.PushInteger((long)(int)(ParallaxType.REPEAT));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "__close", function = closeFunc},
                new LuaRegister() { name = "__gc", function = gcFunc},
                new LuaRegister() { name = "free", function = closeFunc},
                new LuaRegister(),
            };
            metaObj = api.AddGenType(typeof(ParallaxType), metaName, metaMembers, 4); //Enum.
            metaObj.SetGlobal(shortName); //Sets the class reference in the LUA state.
            return metaObj;
        }
        /// <summary>
        /// Binds ParallaxLayer instances. Argument 1 of every instance member is the layer itself,
        /// as passed by Lua's colon call syntax.
        /// </summary>
        private LuaMeta Generate_Monster_Scene_ParallaxLayer(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            LuaMeta GetMeta() { return metaObj; }
            LuaRegister[] metaMembers = new LuaRegister[]{
                new LuaRegister() { name = "reserve", function = CreateReserve(GetMeta) },
                new LuaRegister() { name = "isType", function = CreateIsType<ParallaxLayer>() },
                new LuaRegister() { name = "InitializeForLoad", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        // Self comes first and the GameSystem second, matching the order a script passes them.
        ParallaxLayer selfValue = api.CheckObj<ParallaxLayer>(lua, 1); //Get check the self instance
        GameSystem gameSys = api.CheckObj<GameSystem>(lua, 2); //Get primitive value or check the type of a custom type;
        selfValue.InitializeForLoad((GameSystem)gameSys);
      }
      catch(Exception ex)
      {
        // A failure in either argument check or inside InitializeForLoad itself is caught here.
        HandleError(ex);
      }
      // InitializeForLoad returns nothing to Lua, so the count is 0.
      return 0;
    })},
                new LuaRegister() { name = "SetTransition", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        // A call written with a dot instead of a colon puts alpha in slot 1, where this check
        // expects a ParallaxLayer.
        ParallaxLayer selfValue = api.CheckObj<ParallaxLayer>(lua, 1); //Get check the self instance
        // The Lua number is a double and is narrowed to float here, so values beyond float
        // precision are rounded before SetTransition sees them.
        float alpha = ((float)lua.CheckNumber(2)); //Get check type of FLOAT and try to get primitive value;
        selfValue.SetTransition((float)alpha);
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 0;
    })},
                new LuaRegister() { name = "OnChamberActivate", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        ParallaxLayer selfValue = api.CheckObj<ParallaxLayer>(lua, 1); //Get check the self instance
        // Only self is read and nothing is pushed, so the call returns no results.
        selfValue.OnChamberActivate();
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 0;
    })},
                new LuaRegister() { name = "OnChamberDeactivate", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        ParallaxLayer selfValue = api.CheckObj<ParallaxLayer>(lua, 1); //Get check the self instance
        // This mirrors OnChamberActivate: it reads only self and returns no results.
        selfValue.OnChamberDeactivate();
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 0;
    })},
                new LuaRegister() { name = "Draw", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        ParallaxLayer selfValue = api.CheckObj<ParallaxLayer>(lua, 1); //Get check the self instance
        Chamber chamberObj = api.CheckObj<Chamber>(lua, 2); //Get primitive value or check the type of a custom type;
        BatchManager batchObj = api.CheckObj<BatchManager>(lua, 3); //Get primitive value or check the type of a custom type;
        // Alpha goes through the same double-to-float narrowing as in SetTransition.
        float alpha = ((float)lua.CheckNumber(4)); //Get check type of FLOAT and try to get primitive value;
        // The Lua argument order is self, chamber, batch manager, alpha; a script that reorders
        // them fails the type checks.
        selfValue.Draw((Chamber)chamberObj, (BatchManager)batchObj, (float)alpha);
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 0;
    })},
                new LuaRegister() { name = "create", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        // Argument 1 is the meta, not an instance. The new ParallaxLayer is stored under the
        // reference CheckMeta reports, and nothing is pushed, so the call returns no results.
        api.CheckMeta(lua, 1, out int userTypeRef).SetObj(userTypeRef, new ParallaxLayer()); //Get check the meta
      }
      catch(Exception ex)
      {
        // CheckMeta runs before the new ParallaxLayer is built, because the receiver is evaluated
        // before its arguments. A failure there therefore means no instance was created.
        HandleError(ex);
      }
      return 0;
    })},
                new LuaRegister() { name = "get_ParallaxType", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        // Only a getter is registered for ParallaxType, so from Lua the value is read-only. By
        // contrast, n has both set_n and get_n.
        ParallaxLayer selfValue = api.CheckObj<ParallaxLayer>(lua, 1); //Get check the self instance
        // The enum is widened to a Lua integer, so scripts compare it against the numbers returned
        // by the ParallaxType get_ constants.
        lua.PushInteger((long)(int)(selfValue.ParallaxType));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "set_n", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        // If reading argument 2 fails, the store below never runs and n keeps its previous value.
        ParallaxLayer selfValue = api.CheckObj<ParallaxLayer>(lua, 1); //Get check the self instance
        // CheckInteger yields a 64-bit value and the cast to int keeps only the low 32 bits in an
        // unchecked context. For example, 4294967301 (2^32 + 5) is stored as 5.
        selfValue.n = ((int)lua.CheckInteger(2)); //Get check type of INT and try to get primitive value;
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 0;
    })},
                new LuaRegister() { name = "get_n", function  = new LuaFunction((IntPtr state) => { //State parameter is the pointer to the LUA state object
        try
      { 
        ParallaxLayer selfValue = api.CheckObj<ParallaxLayer>(lua, 1); //Get check the self instance
        // n is an int, so the value always fits the Lua integer it is pushed as.
        lua.PushInteger((long)(int)(selfValue.n));
      }
      catch(Exception ex)
      {
        HandleError(ex);
      }
      return 1;
    })},
                new LuaRegister() { name = "__close", function = closeFunc},
                new LuaRegister() { name = "__gc", function = gcFunc},
                new LuaRegister() { name = "free", function = closeFunc},
                new LuaRegister(),
            };
            // ParallaxLayer uses 0 as the last argument, like ObjectTypeOrderTools, rather than
            // the 4 used for the enums.
            metaObj = api.AddGenType(typeof(ParallaxLayer), metaName, metaMembers, 0); //Just a class.
            // The global names the meta itself, which is what create expects to receive as
            // argument 1.
            metaObj.SetGlobal(shortName); //Sets the class reference in the LUA state.
            return metaObj;
        }
    }
}
