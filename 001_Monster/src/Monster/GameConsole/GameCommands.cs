/*
 * Defines the developer console's commands. The constructor registers each name with a
 * CommandParser, together with typed argument specs and a handler that reads the parsed values and
 * calls into the engine, its settings, the current level or input. Handlers receive the number of
 * arguments given and the value array, and they print through Out or straight to the console
 * display. Help and the listing commands share DisplayStrings, which lays names out in fixed-width
 * columns. tmpList is a reusable buffer that list_settings and DisplayKeys fill before display.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Scene;
using Microsoft.Xna.Framework;
using PlatformAPI.Desktop;

namespace Monster.GameConsole
{
    public class GameCommands
    {
        private readonly CommandParser parser;
        private readonly ConsoleDisplay display;
        private readonly EngineSystem system;
        /// <summary>
        /// Scratch list reused by the listing commands, which refill it on each use instead of
        /// allocating.
        /// </summary>
        private readonly List<string> tmpList = new List<string>();  

        public GameCommands(EngineSystem system, ConsoleDisplay cd)
        {
            this.system = system;
            parser  = new CommandParser(system, cd);
            display = cd;

            // Help branches on the argument count and prints every command name when none is
            // given. The 0 before the argument spec also appears for list_settings, whose handler
            // likewise treats its one argument as optional.
            parser.Add("help", Help, 0, CommandParser.Arg<string>("command"));

            parser.Add(
                "set_filtering", 
                (args, values) => 
                {
                    system.Screen.ScalingMode = values[0].GetEnumValue<PixelScalingMode>();
                }, 
                CommandParser.Arg<PixelScalingMode>("mode"));

            parser.Add(
                "set_time_scale", 
                (args, values) => 
                {
                    // The scale is clamped to 0.01..20, so 50 becomes 20 and 0 becomes 0.01.
                    system.timeScale = MathHelper.Clamp(values[0].FloatValue, 0.01f, 20f);
                }, 
                CommandParser.Arg<float>("mode"));

            parser.Add(
                "print_objects",
                (args, values) =>
                {
                    // Each step is null-conditional, so a missing level, camera or chamber skips
                    // only that part of the dump.
                    GameSystem current = system.CurrentSystem;
                    current?.Level?.DebugPrintGlobalSystems();
                    current?.Camera?.CurrentChamber?.DebugPrint();
                    Out.Log("Merged object systems (global + chamber) currently running:");
                    current?.Level?.DebugPrint();
                });

            parser.Add(
                "print_overworld",
                (args, values) =>
                {
                    system.CurrentSystem?.Overworld?.DebugPrint();
                });

            parser.Add(
                "get_version",
                (args, values) =>
                {
                    Out.Log(Program.version);
                });

            parser.Add(
                "set_resolution",
                (args, values) =>
                {
                    int width        = values[0].IntValue;
                    int height       = values[1].IntValue;
                    // Flags are ints where any non-zero value means on; the hardware fullscreen
                    // option comes from the current settings instead of an argument.
                    bool is_fullscreen = values[2].IntValue != 0;
                    bool is_vsync      = values[3].IntValue != 0;
                    system.SetResolution(width, height, is_fullscreen, is_vsync, system.Settings.videoIsFullscreenHw.Value, true);
                },
                CommandParser.Arg<int>("width"),
                CommandParser.Arg<int>("height"),
                CommandParser.Arg<int>("is_fullscreen"),
                CommandParser.Arg<int>("is_vsync"));

            parser.Add(
                "set_debug_info",
                (args, values) =>
                {
                    int is_on = values[0].IntValue;
                    system.SetDebugInfo(is_on != 0);
                },
                CommandParser.Arg<int>("is_on"));
                
            parser.Add(
                "set_graph",
                (args, values) =>
                {
                    int is_on = values[0].IntValue;
                    system.SetGraphVisible(is_on != 0);
                },
                CommandParser.Arg<int>("is_on"));

            parser.Add(
                "debug",
                (args, values) =>
                {
                    system.SetDebugInfo(true);
                    system.SetGraphVisible(true);
                });

            parser.Add(
                "set_native_res",
                (args, values) =>
                {
                    bool is_native = values[0].IntValue != 0;
                    system.SetNativeResolution(is_native);
                },
                CommandParser.Arg<int>("is_vsync"));

            parser.Add(
                "load_level",
                (args, values) =>
                {
                    system.LoadLevel(values[0].StringValue, null);
                },
                CommandParser.Arg<string>("file_name"));

            parser.Add(
                "next_level",
                (args, values) =>
                {
                    Level level = system.CurrentSystem.Level;
                    // When the current system has no level, Beat is skipped.
                    level?.Beat(values[0].StringValue, 0, true);
                },
                CommandParser.Arg<string>("next_level"));

            parser.Add(
                "set_music_debug",
                (args, values) =>
                {
                    int is_on = values[0].IntValue;
                    system.SetMusicDebugInfo(is_on != 0);
                },
                CommandParser.Arg<int>("is_on"));

            parser.Add(
                "load_menu",
                (args, values) =>
                {
                    system.LoadMenu();
                });

            parser.Add(
                "set_hud",
                (args, values) =>
                {
                    system.isHUDEnabled = values[0].IntValue != 0;
                },
                CommandParser.Arg<bool>("is_on"));

            parser.Add(
                "set_cursor",
                (args, values) =>
                {
                    system.IsMouseVisible = values[0].IntValue != 0;
                },
                CommandParser.Arg<bool>("is_on"));

            parser.Add(
                "edit_level",
                (args, values) =>
                {
                    system.EditLevel(values[0].StringValue);
                },
                CommandParser.Arg<string>("file_name"));

            parser.Add(
                "get_local_dir", 
                (args, values) =>
                {
                    Out.Log(PlatformDesktop.GetLocalDataDirectory());
                });

            parser.Add(
                "list_settings",
                (args, values) =>
                {
                    // With no argument the search string stays empty; with one, that argument is
                    // passed as the search.
                    string search = "";
                    if (args == 1)
                    {
                        search = values[0].StringValue;
                    }

                    system.Settings.ListSettings(tmpList, search);
                    // Setting lines get 50-character columns, two per row.
                    DisplayStrings(tmpList, 50, 2);
                },
                0,
                CommandParser.Arg<string>("search"));

            parser.Add(
                "list_keyboard",
                (args, values) =>
                {
                    DisplayKeys(GameKeyCode.None);
                });

            parser.Add(
                "list_gamepad",
                (args, values) =>
                {
                    DisplayKeys(GameKeyCode._GAMEPAD);
                });

            parser.Add(
                "list_mouse",
                (args, values) =>
                {
                    DisplayKeys(GameKeyCode._MOUSE);
                });

            parser.Add(
                "list_analog_2d",
                (args, values) =>
                {
                    DisplayKeys(GameKeyCode._ANALOG2D);
                });

            parser.Add("get_setting", 
                (args, values) =>
                {
                    // A null result means no setting has that name, and an error is printed
                    // instead.
                    var result = system.Settings.GetSetting(values[0].StringValue);
                    if (result != null)
                    {
                        Out.Log(result);
                    }
                    else
                    {
                        Out.Error("Setting doesn't exist:", values[0].StringValue);
                    }
                },
                CommandParser.Arg<string>("setting"));

            parser.Add("set_setting",
                (args, values) =>
                {
                    if (system.Settings.SetSetting(values[0].StringValue, values[1].StringValue))
                    {
                        // Apply runs only after SetSetting reports success.
                        system.Settings.Apply();
                        Out.Log("Setting changed!");
                    }
                    else
                    {
                        Out.Error("Can't set value", values[1].StringValue, "to", values[0].StringValue);
                    }
                },
                CommandParser.Arg<string>("setting"),
                CommandParser.Arg<string>("value"));

            parser.Add("get_cache_size", 
                (args, values) =>
                {
                    Out.Log("Estimated level generator's cache size [bytes]:", system.GeneratorTextures.EstimateSize());
                });

            parser.Add("set_mouse_mode",
                (args, values) =>
                {
                    system.Input.mouseCaptureMode = values[0].GetEnumValue<MouseCaptureMode>();
                    // Echoes the mode just set so the user can confirm it.
                    Out.Log("Mouse capture mode:", system.Input.mouseCaptureMode);
                },
                CommandParser.Arg<MouseCaptureMode>("capture_mode"));

            parser.Add(
                "gc",
                (args, values) =>
                {
                    long was = GC.GetAllocatedBytesForCurrentThread();

                    GC.Collect();

                    long delta = GC.GetAllocatedBytesForCurrentThread() - was;

                    Out.Log("Freed bytes:", delta);
                });

            parser.Add(
                "exit",
                (args, values) =>
                {
                    system.Exit();
                });
        }

        /// <summary>
        /// With no arguments, lists every command mnemonic in a 20-character, five-column grid;
        /// with one, prints that command's description.
        /// </summary>
        private void Help(int argumentCount, CommandParser.ArgumentValue[] values)
        {
            if (argumentCount == 0)
            {
                var strings = parser.GetMnemonics();
                DisplayStrings(strings);
            }
            else
            {
                display.WriteLine(parser.GetCommandDescription(values[0].StringValue));
            }
        }

        /// <summary>
        /// Packs strings into rows of maxCols columns, each colSize characters wide. A string spans
        /// 1 + (length + 2) / colSize columns, which keeps at least two spaces after it, and is
        /// padded to that width. With colSize 20, 'print_objects' (13 characters) spans 1 column
        /// and a 19-character name spans 2. A string that would push the row past maxCols starts a
        /// new row, and a row that fills exactly is written at once.
        /// </summary>
        private void DisplayStrings(List<string> strings, int colSize = 20, int maxCols = 5)
        {
            int column = 0;
            StringBuilder sb = new StringBuilder();

            foreach (var s in strings)
            {
                int col = 1 + (s.Length + 2) / colSize;
                column += col;
                if (column > maxCols)
                {
                    // The finished row is written before this string, which then opens the next
                    // row, with the column count set to its own span.
                    display.WriteLine(sb.ToString());
                    sb.Clear();
                    sb.Append(s);
                    for (int i = s.Length; i < colSize * col; i++)
                    {
                        sb.Append(" ");
                    }

                    column = col;
                }
                else
                {
                    sb.Append(s);
                    for (int i = s.Length; i < colSize * col; i++)
                    {
                        sb.Append(" ");
                    }

                    if (column == maxCols)
                    {
                        // An exactly full row is written and the column count reset.
                        display.WriteLine(sb.ToString());
                        sb.Clear();
                        column = 0;
                    }
                }
            }

            if (sb.Length > 0)
            {
                // Writes the last, partly filled row.
                display.WriteLine(sb.ToString());
            }
        }

        private void DisplayKeys(GameKeyCode mask)
        {
            // Every GameKeyCode value is checked, and the _MASK bits pick out its device category.
            var values = (GameKeyCode[]) Enum.GetValues(typeof(GameKeyCode));
            // Cleared first because the same list also serves list_settings.
            tmpList.Clear();
            for (int i = 0; i < values.Length; i++)
            {
                // Keeps values in the requested category but not the category marker itself, and
                // skips names starting with an underscore. GameKeyCode.None as the mask, which
                // list_keyboard passes, selects values with no category bits.
                if ((values[i] & GameKeyCode._MASK) == mask && values[i] != mask)
                {
                    var val = values[i].ToString();
                    if (val.Length > 0 && val[0] != '_')
                    {
                        tmpList.Add(val);
                    }
                }
            }

            // Key names get 25-character columns, four per row.
            DisplayStrings(tmpList, 25, 4);
        }
    }
}
