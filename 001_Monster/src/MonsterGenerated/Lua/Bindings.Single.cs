/*
 * Builds Lua metatables that expose System.Single, System.Double and Monster.EngineRandom to
 * scripts. Each generator fills a LuaRegister array with closures. A closure reads its arguments
 * from the Lua stack by position, calls the matching .NET member, pushes the result and returns
 * the number of results it pushed; any exception goes to HandleError. The array is passed to
 * api.AddGenType, and the returned meta is published as a Lua global under the short name.
 * Overloaded .NET members get suffixed Lua names such as ToString_0 or Next_1, because a Lua table
 * holds one function per key.
 */
using KeraLua;
using System;
using Monster;
using System.Collections.Concurrent;
using Monster.Engine;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {



        /// <summary>
        /// Registers float helpers on a meta named metaName and exposes it globally as shortName.
        /// Instance members take the number itself as argument 1, so a script calls them as
        /// Single.CompareTo(a, b) rather than on a wrapped object.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_System_Single(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // metaObj stays null until AddGenType returns at the end, but the reserve function is
            // built first. The getMeta closure captures the variable, not its current value, so
            // reserve sees the finished meta when it later runs.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            System.Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => metaObj;
            
            var regMethods = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(getMeta)},
                new KeraLua.LuaRegister{ name = "IsFinite", function = new KeraLua.LuaFunction((state)=>{try{
    
// CheckNumber yields a Lua double, and the cast rounds it to the nearest float. So 0.1 becomes
// 0.100000001, and anything beyond float range turns into infinity before the test runs.
var value = (float)lua.CheckNumber(1);

// Because of that narrowing, IsFinite(1e39) returns false here even though 1e39 is a finite
// double; the Double binding returns true for the same input.
var result = System.Single.IsFinite(value);
lua.PushBoolean(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "IsInfinity", function = new KeraLua.LuaFunction((state)=>{try{
    
var value = (float)lua.CheckNumber(1);

var result = System.Single.IsInfinity(value);
lua.PushBoolean(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "IsNaN", function = new KeraLua.LuaFunction((state)=>{try{
    
var value = (float)lua.CheckNumber(1);

var result = System.Single.IsNaN(value);
lua.PushBoolean(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "IsNegative", function = new KeraLua.LuaFunction((state)=>{try{
    
var value = (float)lua.CheckNumber(1);

var result = System.Single.IsNegative(value);
lua.PushBoolean(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "IsNegativeInfinity", function = new KeraLua.LuaFunction((state)=>{try{
    
var value = (float)lua.CheckNumber(1);

var result = System.Single.IsNegativeInfinity(value);
lua.PushBoolean(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "IsNormal", function = new KeraLua.LuaFunction((state)=>{try{
    
var value = (float)lua.CheckNumber(1);

var result = System.Single.IsNormal(value);
lua.PushBoolean(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "IsPositiveInfinity", function = new KeraLua.LuaFunction((state)=>{try{
    
var value = (float)lua.CheckNumber(1);

var result = System.Single.IsPositiveInfinity(value);
lua.PushBoolean(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "IsSubnormal", function = new KeraLua.LuaFunction((state)=>{try{
    
var value = (float)lua.CheckNumber(1);

var result = System.Single.IsSubnormal(value);
lua.PushBoolean(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "CompareTo", function = new KeraLua.LuaFunction((state)=>{try{
    // Argument 1 stands in for the instance. These closures read through the class's lua field and
    // never touch the state parameter.
    var _self = (float)lua.CheckNumber(1);
var value = (float)lua.CheckNumber(2);

// Float CompareTo orders NaN below every other value and equal to itself. So CompareTo(NaN, 0)
// gives a negative result, while NaN < 0 in Lua is false.
var result = (_self).CompareTo(value);
lua.PushInteger((int)result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "Equals", function = new KeraLua.LuaFunction((state)=>{try{
    var _self = (float)lua.CheckNumber(1);
var obj = (float)lua.CheckNumber(2);

// Unlike the == operator, float Equals treats NaN as equal to NaN, so Equals(NaN, NaN) pushes
// true.
var result = (_self).Equals(obj);
lua.PushBoolean(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "GetHashCode", function = new KeraLua.LuaFunction((state)=>{try{
    var _self = (float)lua.CheckNumber(1);

var result = (_self).GetHashCode();
// The hash is taken from the float after narrowing. Two Lua doubles that round to the same float,
// such as 0.1 and 0.10000000149, therefore get the same hash.
lua.PushInteger((int)result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "ToString", function = new KeraLua.LuaFunction((state)=>{try{
    var _self = (float)lua.CheckNumber(1);

// The parameterless ToString formats with the current culture, so the decimal separator can be a
// comma on some systems.
var result = (_self).ToString();
lua.PushString(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "ToString_0", function = new KeraLua.LuaFunction((state)=>{try{
    var _self = (float)lua.CheckNumber(1);
var format = lua.CheckString(2);

// The format is a standard or custom .NET numeric format string; for example, 3.14159 with "F2"
// gives "3.14". An invalid format throws FormatException, which goes to HandleError.
var result = (_self).ToString(format);
lua.PushString(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "Parse", function = new KeraLua.LuaFunction((state)=>{try{
    var s = lua.CheckString(1);

// Parse also uses the current culture. Malformed text such as "abc" throws FormatException, which
// is passed to HandleError.
var result = System.Single.Parse(s);
// The parsed float is widened back to a Lua double, so Parse("0.1") returns 0.100000001490116
// rather than 0.1.
lua.PushNumber((float)result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "Parse_0", function = new KeraLua.LuaFunction((state)=>{try{
    var s = lua.CheckString(1);
// The style is a bitwise NumberStyles value passed as a plain integer. For example, 7 (Integer,
// which is 1|2|4) allows leading and trailing white space and a leading sign, but rejects a
// decimal point. CheckInteger returns a 64-bit value, and the int cast keeps only its low 32 bits.
var style = (System.Globalization.NumberStyles)(int)lua.CheckInteger(2);

var result = System.Single.Parse(s, style);
lua.PushNumber((float)result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "GetTypeCode", function = new KeraLua.LuaFunction((state)=>{try{
    var _self = (float)lua.CheckNumber(1);

var result = (_self).GetTypeCode();
// The TypeCode enum goes to Lua as its integer value, which is 13 for Single (14 in the Double
// binding).
lua.PushInteger((long)result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "get_MinValue", function = new KeraLua.LuaFunction((state)=>{try{
    

// MinValue is the most negative finite float, about -3.4e38, not the smallest positive one; that
// one is Epsilon, below.
var result = System.Single.MinValue;
lua.PushNumber(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "get_Epsilon", function = new KeraLua.LuaFunction((state)=>{try{
    

// Epsilon is the smallest positive subnormal float, about 1.4e-45, not the gap between 1 and the
// next float.
var result = System.Single.Epsilon;
lua.PushNumber(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "get_MaxValue", function = new KeraLua.LuaFunction((state)=>{try{
    

var result = System.Single.MaxValue;
lua.PushNumber(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "get_PositiveInfinity", function = new KeraLua.LuaFunction((state)=>{try{
    

var result = System.Single.PositiveInfinity;
lua.PushNumber(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "get_NegativeInfinity", function = new KeraLua.LuaFunction((state)=>{try{
    

var result = System.Single.NegativeInfinity;
lua.PushNumber(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "get_NaN", function = new KeraLua.LuaFunction((state)=>{try{
    

var result = System.Single.NaN;
lua.PushNumber(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },

new KeraLua.LuaRegister{name="__close", function = closeFunc},
new KeraLua.LuaRegister{name="__gc", function = gcFunc},
new KeraLua.LuaRegister{name="free", function = closeFunc},
new KeraLua.LuaRegister{name=null, function = null},
            };
            // The entry with a null name and function closes regMethods, following the Lua
            // convention of a sentinel that ends a registration list, so new entries belong above
            // it. The free entry shares closeFunc with __close so scripts can release a value
            // explicitly.
            metaObj = api.AddGenType(typeof(System.Single), metaName, regMethods, 4);
            // The meta returned is the same object the reserve closure reaches through getMeta.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Same layout as the Single generator, but arguments stay Lua doubles with no narrowing.
        /// Values keep full precision, so IsFinite(1e39) is true here.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_System_Double(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            System.Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => metaObj;
            
            var regMethods = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(getMeta)},
                new KeraLua.LuaRegister{ name = "IsFinite", function = new KeraLua.LuaFunction((state)=>{try{
    
var value = lua.CheckNumber(1);

var result = System.Double.IsFinite(value);
lua.PushBoolean(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "IsInfinity", function = new KeraLua.LuaFunction((state)=>{try{
    
var value = lua.CheckNumber(1);

var result = System.Double.IsInfinity(value);
lua.PushBoolean(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "IsNaN", function = new KeraLua.LuaFunction((state)=>{try{
    
var value = lua.CheckNumber(1);

var result = System.Double.IsNaN(value);
lua.PushBoolean(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "IsNegative", function = new KeraLua.LuaFunction((state)=>{try{
    
var value = lua.CheckNumber(1);

var result = System.Double.IsNegative(value);
lua.PushBoolean(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "IsNegativeInfinity", function = new KeraLua.LuaFunction((state)=>{try{
    
var value = lua.CheckNumber(1);

var result = System.Double.IsNegativeInfinity(value);
lua.PushBoolean(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "IsNormal", function = new KeraLua.LuaFunction((state)=>{try{
    
var value = lua.CheckNumber(1);

var result = System.Double.IsNormal(value);
lua.PushBoolean(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "IsPositiveInfinity", function = new KeraLua.LuaFunction((state)=>{try{
    
var value = lua.CheckNumber(1);

var result = System.Double.IsPositiveInfinity(value);
lua.PushBoolean(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "IsSubnormal", function = new KeraLua.LuaFunction((state)=>{try{
    
var value = lua.CheckNumber(1);

var result = System.Double.IsSubnormal(value);
lua.PushBoolean(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "CompareTo", function = new KeraLua.LuaFunction((state)=>{try{
    var _self = lua.CheckNumber(1);
var value = lua.CheckNumber(2);

// The NaN rules match the float binding: CompareTo puts NaN below everything, and Equals treats
// NaN as equal to itself.
var result = (_self).CompareTo(value);
lua.PushInteger((int)result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "Equals", function = new KeraLua.LuaFunction((state)=>{try{
    var _self = lua.CheckNumber(1);
var obj = lua.CheckNumber(2);

var result = (_self).Equals(obj);
lua.PushBoolean(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "GetHashCode", function = new KeraLua.LuaFunction((state)=>{try{
    var _self = lua.CheckNumber(1);

var result = (_self).GetHashCode();
lua.PushInteger((int)result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "ToString", function = new KeraLua.LuaFunction((state)=>{try{
    var _self = lua.CheckNumber(1);

var result = (_self).ToString();
lua.PushString(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "ToString_0", function = new KeraLua.LuaFunction((state)=>{try{
    var _self = lua.CheckNumber(1);
var format = lua.CheckString(2);

var result = (_self).ToString(format);
lua.PushString(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "Parse", function = new KeraLua.LuaFunction((state)=>{try{
    var s = lua.CheckString(1);

var result = System.Double.Parse(s);
// The cast to double changes nothing. Parse("0.1") returns the same double Lua itself produces for
// the literal 0.1.
lua.PushNumber((double)result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "Parse_0", function = new KeraLua.LuaFunction((state)=>{try{
    var s = lua.CheckString(1);
var style = (System.Globalization.NumberStyles)(int)lua.CheckInteger(2);

var result = System.Double.Parse(s, style);
lua.PushNumber((double)result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "GetTypeCode", function = new KeraLua.LuaFunction((state)=>{try{
    var _self = lua.CheckNumber(1);

var result = (_self).GetTypeCode();
lua.PushInteger((long)result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "get_MinValue", function = new KeraLua.LuaFunction((state)=>{try{
    

// MinValue is the most negative finite double, about -1.8e308, not the smallest positive one.
var result = System.Double.MinValue;
lua.PushNumber(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "get_MaxValue", function = new KeraLua.LuaFunction((state)=>{try{
    

var result = System.Double.MaxValue;
lua.PushNumber(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "get_Epsilon", function = new KeraLua.LuaFunction((state)=>{try{
    

// Double.Epsilon is the smallest positive subnormal double, about 4.9e-324, not the gap between
// 1.0 and the next double.
var result = System.Double.Epsilon;
lua.PushNumber(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "get_NegativeInfinity", function = new KeraLua.LuaFunction((state)=>{try{
    

var result = System.Double.NegativeInfinity;
lua.PushNumber(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "get_PositiveInfinity", function = new KeraLua.LuaFunction((state)=>{try{
    

var result = System.Double.PositiveInfinity;
lua.PushNumber(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "get_NaN", function = new KeraLua.LuaFunction((state)=>{try{
    

var result = System.Double.NaN;
lua.PushNumber(result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },

new KeraLua.LuaRegister{name="__close", function = closeFunc},
new KeraLua.LuaRegister{name="__gc", function = gcFunc},
new KeraLua.LuaRegister{name="free", function = closeFunc},
new KeraLua.LuaRegister{name=null, function = null},
            };
            metaObj = api.AddGenType(typeof(System.Double), metaName, regMethods, 8);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Unlike the number bindings, EngineRandom values are .NET objects held behind the meta.
        /// Instance methods fetch the object from argument 1 with CheckObj, and isType is
        /// registered so scripts can test a value against this type.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_EngineRandom(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            System.Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => metaObj;
            
            var regMethods = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(getMeta)},
                new LuaRegister{name="isType", function = CreateIsType<Monster.EngineRandom>() },
new KeraLua.LuaRegister{ name = "SetSeed", function = new KeraLua.LuaFunction((state)=>{try{
    var _self = api.CheckObj<Monster.EngineRandom>(lua, 1);
// The seed arrives as a 64-bit Lua integer, and the int cast keeps only its low 32 bits. SetSeed
// returns nothing, so the closure reports zero results.
var seed = (int)lua.CheckInteger(2);

(_self).SetSeed(seed);


}catch(Exception ex){ HandleError(ex);} return 0; }) },
new KeraLua.LuaRegister{ name = "Next", function = new KeraLua.LuaFunction((state)=>{try{
    var _self = api.CheckObj<Monster.EngineRandom>(lua, 1);

// Next reads only argument 1, so a bound passed here is ignored. Overloads are chosen by Lua name,
// not by argument count; bounded draws need Next_0 or Next_1.
var result = (_self).Next();
lua.PushInteger((int)result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "Next_0", function = new KeraLua.LuaFunction((state)=>{try{
    var _self = api.CheckObj<Monster.EngineRandom>(lua, 1);
var min = (int)lua.CheckInteger(2);
var max = (int)lua.CheckInteger(3);

// Arguments 2 and 3 are passed to the two-argument overload as min and max in that order, each cut
// to 32 bits.
var result = (_self).Next(min, max);
lua.PushInteger((int)result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "Next_1", function = new KeraLua.LuaFunction((state)=>{try{
    var _self = api.CheckObj<Monster.EngineRandom>(lua, 1);
var max = (int)lua.CheckInteger(2);

// Next_1 takes a single max at argument 2 and calls the one-argument overload.
var result = (_self).Next(max);
lua.PushInteger((int)result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "NextDouble", function = new KeraLua.LuaFunction((state)=>{try{
    var _self = api.CheckObj<Monster.EngineRandom>(lua, 1);

var result = (_self).NextDouble();
// NextDouble's result is pushed as a Lua number.
lua.PushNumber((double)result);


}catch(Exception ex){ HandleError(ex);} return 1; }) },
new KeraLua.LuaRegister{ name = "NextBytes", function = new KeraLua.LuaFunction((state)=>{try{
    var _self = api.CheckObj<Monster.EngineRandom>(lua, 1);
// The buffer must be a byte array already held as a Lua object through CheckObj. NextBytes
// receives it directly, and the closure returns no results.
var buffer = api.CheckObj<byte[]>(lua, 2);

(_self).NextBytes(buffer);


}catch(Exception ex){ HandleError(ex);} return 0; }) },
new KeraLua.LuaRegister{ name = "create", function = new KeraLua.LuaFunction((state)=>{try{int index;
// create expects a meta at argument 1. It stores the new object through SetObj at the index
// CheckMeta reports, instead of pushing it, so it returns zero results.
api.CheckMeta(lua, 1, out index).SetObj(index, 

new Monster.EngineRandom()

);


}catch(Exception ex){HandleError(ex); } return 0; }) },
new KeraLua.LuaRegister{ name = "create_0", function = new KeraLua.LuaFunction((state)=>{try{int index;
// The meta is checked before the seed is read, so a bad first argument is reported ahead of a
// missing or non-integer seed.
var meta = api.CheckMeta(lua, 1, out index);
var seed = (int)lua.CheckInteger(2);
// The seeded object is stored the same way as in create, at the index CheckMeta reported for
// argument 1.
meta.SetObj(index, 

new Monster.EngineRandom(seed)

);


}catch(Exception ex){HandleError(ex); } return 0; }) },
new KeraLua.LuaRegister{name="__close", function = closeFunc},
new KeraLua.LuaRegister{name="__gc", function = gcFunc},
new KeraLua.LuaRegister{name="free", function = closeFunc},
new KeraLua.LuaRegister{name=null, function = null},
            };
            // The final argument to AddGenType is 0 here, against 4 and 8 for the Single and
            // Double metas.
            metaObj = api.AddGenType(typeof(Monster.EngineRandom), metaName, regMethods, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
