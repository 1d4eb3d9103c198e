/*
 * Lays out and fades credit text and sprites. CreditsPage stacks its elements vertically and
 * derives a duration, which ComputeTimingAndPositioning must set before Start. Update then
 * activates each element at its frame offset, fires onPeak once all are fully visible, and after
 * the duration deactivates them all. IsDone and onEnd wait for every fade-out to finish. Fade
 * state only advances inside CreditsElement.Draw, so Draw must keep being called for a page to
 * peak or finish.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Graphics;
using System;

namespace Monster.Gameplay.Sequences.Credits
{
	public class CreditsElement
	{
		/// <summary>
		/// Visibility in [0,1], moved toward isActive at 0.75 per second of draw delta. A full fade
		/// in or out takes about 1.33 seconds.
		/// </summary>
		float fadeState = 0f;
		/// <summary>
		/// -1 means unset; ComputeTimingAndPositioning turns it into 0, so the element activates on
		/// the page's first Update.
		/// </summary>
		public int frameOffset = -1;
		public bool isActive = false;
		public int nameOffset = 30;
		/// <summary>
		/// Vertical gap added above this element during layout. It is ignored for the first
		/// element.
		/// </summary>
		public int separation = 16;
		public string suffix = "";

		public string[] names = Array.Empty<string>();
		public Vector2 position;
		public Vector2 namePosition;
		public LocToken? line = null;
		public Sprite sprite = null;

		/// <summary>
		/// Stays true while the element is active or still partly faded in. The page waits for this
		/// to clear before finishing.
		/// </summary>
		public bool IsOn => fadeState != 0f || isActive;

		/// <summary>
		/// Reachable exactly because the fade-in step clamps with Math.Min to 1f.
		/// </summary>
		public bool IsMax => fadeState == 1f;

		public void Draw(SpriteFont creditFont, GameSystem game, BatchManager batches)
		{
			if (isActive)
			{
				fadeState = Math.Min(1f, fadeState + (float)(0.75 * batches.deltaTime.TotalSeconds));
			}
			else
			{
				fadeState = Math.Max(0f, fadeState - (float)(0.75 * batches.deltaTime.TotalSeconds));
			}

			var engine = game.Engine;
			// The anchor is the horizontal centre and 30% down the screen, floored to whole
			// pixels.
			Vector2 offset = new Vector2(game.Engine.PixelWidth * 0.5f, game.Engine.PixelHeight * 0.3f).ReturnFloor();
			if (sprite != null)
			{
				var white = Color.White;
				ComputeFade(ref white, out var black, fadeState);
				var spritePosition = position + offset;
				// Four black copies offset by one pixel form an outline, and the white sprite is
				// drawn over them.
				sprite.Draw(spritePosition + new Vector2(1, 0), black);
				sprite.Draw(spritePosition + new Vector2(-1, 0), black);
				sprite.Draw(spritePosition + new Vector2(0, -1), black);
				sprite.Draw(spritePosition + new Vector2(0, 1), black);
				sprite.Draw(spritePosition, white);
			}
			else if (line.HasValue)
			{
				// Text is built in the engine's shared builder, which is cleared first. An
				// optional suffix is appended after a space.
				var builder = game.Engine.tmpString;
				builder.Clear().Append(engine.Localization.Translate(line.Value));
				if (suffix.Length > 0)
					builder.Append(" ").Append(suffix);
				// Half the measured size is floored, so the line is centred on its position at
				// whole pixels.
				var size = (creditFont.MeasureString((System.Text.StringBuilder)builder) * 0.5f).ReturnFloor();
				var screenPos = position + offset - size;
				DrawLine(batches, creditFont, (System.Text.StringBuilder)builder, screenPos, Color.White, fadeState);
			}

			// Names stack downward from namePosition, each advancing by its measured height plus 2
			// pixels.
			float currY = 0f;
			for (int i = 0; i < names.Length; i++)
			{
				var name = names[i];
				var size = creditFont.MeasureString(name);
				var screenPos = namePosition + offset - (size * 0.5f).ReturnFloor() + new Vector2(0f, currY);
				currY += size.Y + 2f;

				DrawLine(batches, creditFont, name, screenPos, new Color(255, 184, 147), fadeState);
			}
		}

		/// <summary>
		/// Draws the four one-pixel outline copies and a black copy at the position, then the
		/// coloured text on top. The StringBuilder overload below does the same.
		/// </summary>
		private static void DrawLine(BatchManager batches, SpriteFont creditFont, string line, Vector2 pos, Color color, float t)
		{
			ComputeFade(ref color, out var black, t);
			batches.DrawText(creditFont, line, pos + new Vector2(1f, 0f), black);
			batches.DrawText(creditFont, line, pos + new Vector2(-1f, 0f), black);
			batches.DrawText(creditFont, line, pos + new Vector2(0f, 1f), black);
			batches.DrawText(creditFont, line, pos + new Vector2(0f, -1f), black);

			batches.DrawText(creditFont, line, pos, black);
			batches.DrawText(creditFont, line, pos, color);
		}

		private static void DrawLine(BatchManager batches, SpriteFont creditFont, System.Text.StringBuilder line, Vector2 pos, Color color, float t)
		{
			ComputeFade(ref color, out var black, t);
			batches.DrawText(creditFont, line, pos + new Vector2(1f, 0f), black);
			batches.DrawText(creditFont, line, pos + new Vector2(-1f, 0f), black);
			batches.DrawText(creditFont, line, pos + new Vector2(0f, 1f), black);
			batches.DrawText(creditFont, line, pos + new Vector2(0f, -1f), black);

			batches.DrawText(creditFont, line, pos, black);
			batches.DrawText(creditFont, line, pos, color);
		}

		/// <summary>
		/// The colour reaches full strength over the first half of t, while the black outline only
		/// starts at t=0.5 and is full by 0.75. For example, t=0.6 gives colour 1 and black
		/// (1.2-1)*2 = 0.4. So on fade-out the outline disappears before the text.
		/// </summary>
		private static void ComputeFade(
			ref Color color,
			out Color black,
			float t)
		{
			var fadeColor = EngineMath.Clamp(t * 2, 0f, 1f);
			var fadeBlack = EngineMath.Clamp((t * 2 - 1f) * 2, 0f, 1f);
			color = Color.Multiply(color, fadeColor);
			black = Color.Multiply(Color.Black, fadeBlack);
		}
	}


	/// <summary>
	/// Static credit strings: name arrays for pages listing several people and single-string
	/// constants for one-line entries.
	/// </summary>
	static class CreditsNames
	{
		public readonly static string[] musicPerformedBy = new string[]
		{
			"Alice Moreno",
			"Bianca Rossel"
		};

		public readonly static string[] voiceActors1 = new string[]
		{
			"Adam Kowal",
			"Bartosz Lis",
			"Cezary Wolny",
			"Damian Krupa",
			"Emil Zawada",
			"Filip Grom Nowik",
			"Gustaw Pawlak",
			"Henryk Sobota"
		};
		public readonly static string[] voiceActors2 = new string[]
		{
			"Igor Bystry Lasek",
			"Jan Rybak",
			"Kamil Dąb",
			"Leon Mróz",
			"Marta Ziel",
			"Norbert Nor Kwiecień",
			"Olga Brzoza-Lipa",
			"Paavo Lind"
		};

		public readonly static string[] dogActors = new string[]
		{
			"Lula",
			"Biggie S"
		};

		public const string phobiaFull = "Sample Works LLC";

		public const string torvovikFull = "Northwind Publishing Inc.";

		public readonly static string[] torvovikNames1 = new string[]
		{
			"Rex Hollow",
			"Sam Bright",
			"Tom Ashby",
			"Ulric Dane",
			"Victor Hale",
			"Walter Crane",
			"Xavier Pine"
		};
		public readonly static string[] torvovikNames2 = new string[]
		{
			"Yvonne Keller",
			"Zoe Marsh",
			"Arne Fisk",
			"Bea Novak",
			"Cvijo Marin",
			"LM Vance",
			"Dean Bright"
		};
		public readonly static string[] torvovikNames3 = new string[]
		{
			"Evan Shaw",
			"Felix \"FX\" Navarro",
			"Grace Lin",
			"Henry Ho",
			"Ivan Petrenko",
			"Jack Dolan",
			"Kim Su",
			"Luis del Monte"
		};

		public const string torvovik = "Northwind Publishing";

		public readonly static string[] locAndLoadNames = new string[]
		{
			"Margot Lefevre",
			"Noel Girard"
		};

		public readonly static string[] tinsleyPRNames = new string[]
		{
			"Olivia Hart",
			"Peter Lang"
		};
		public const string tilsneyPR = "Hart PR";

		public readonly static string[] cosmocoverNames = new string[]
		{
			"Rania Belkadi",
			"Jean-Marc Fournier",
			"Owen Doyle",
			"Lukas Emil Brandt",
			"Tessa Wrona",
			"Ales Kovac",
			"Pompon"
		};
		public const string cosmocover = "Cosmocover";

		public readonly static string[] indigoPearlNames = new string[]
		{
			"Mei Chan",
			"Ross Carter"
		};
		public const string indigoPearl = "Indigo Pearl";

		public readonly static string[] _22ndCTNames = new string[]
		{
			"Gary Fowler",
			"Kyle Reed",
			"Ned Oliver",
			"Paul Greer",
			"Cole Fowler",
			"Dale Oliver",
			"Ray Ortega",
			"Seth Moore",
			"Wade Sterling",
			"Brent Halvorsen"
		};
		public const string _22ndCT = "22nd Century Toys";

		public readonly static string[] powerUpPRNames = new string[]
		{
			"Glen Ward",
			"Tina Ward",
			"Mason Cole"
		};
		public const string powerUpPR = "POWER UP PR";

		public readonly static string[] kakehashiNames = new string[]
		{
			"Ben Archer"
		};
		public const string kakehashi = "Kakehashi Games";

		public readonly static string[] gamenutsNames = new string[]
		{
			"Diego Ferraz"
		};
		public const string gamenuts = "Gamenuts";

		public readonly static string[] locNLoadNames = new string[]
		{
			"Margot Lefevre",
			"Noel Girard"
		};
		public const string locNLoad = "Loc & Load";

		public const string lionbridge = "Lionbridge Technologies, Inc.";
		public const string testronic = "Testronic";

		public readonly static string[] qaNames = new string[]
		{
			"Lionbridge Technologies, Inc.",
			"Testronic"
		};

		public const string audioHive = "The Audio Hive";

		public const string FP = "Rex Hollow";
		public const string SK = "Marek Zielak";
		public const string KC = "Roman Kalina";
		public const string MN = "Henryk Sobota";
		public const string CV = "Dario Salas";
		public const string JT = "Paavo Lind";
		public const string MD = "Szymon Gaj";

		public const string NL = "Xavier Pine";
		public const string AP = "Ulric Dane";
		public const string AS = "Yvonne Keller";
		public const string JDLT = "Luis del Monte";
		public const string KW = "Wiktor Borek";
		public const string DK = "Milan Horvat";
		public const string cuni = "pixa";

		public readonly static string[] specialThanks1 = new string[]
		{
			"Boris \"Vortex\" Antonov",
			"Paweł Jasny",
			"Artur \"ART\" Wiśnik",
			"Ewa Kamyk",
			"Zofia Lipka",
			"Natalia Kalina",
			"Oskar \"Jerzy Polak\" Oskarski",
			"Rafał Sikora",
			"Carl Byrne"
		};
		public readonly static string[] specialThanks2 = new string[]
		{
			"Tomas \"Kaze\" Wojcik",
			"Dylan Price",
			"Dominik \"Echo\" Jaworek",
			"Neil \"Rook\" Barry",
			"Taro Mori",
			"Stefan Mazur",
			"Adrian Lipski",
			"Bruno Lipski"
		};

		public readonly static string[] verySpecialThanks = new string[]
		{
			"Leszek Topola",
			"Jakub Sowa",
			"Wojciech Gil",
			"Hubert Orzeł"
		};
	}

	public class CreditsPage
	{
		/// <summary>
		/// -1 means derive from content. The value is compared against frame counts passed to
		/// Update.
		/// </summary>
		public int duration = -1;
		public CreditsElement[] creditsElements;
		private int startFrame;
		public SpriteFont font;
		public Action onStart;
		public Action onPeak;
		public Action onEnd;
		bool wasPeak = false;

		public bool IsDone { get; private set; }

		/// <summary>
		/// The first pass sums heights and duration, and the second assigns positions. For two text
		/// elements with 2 names and 0 names and separation 16, height is 48+16+16 = 80 and
		/// duration is 190+90+30 = 310. Layout starts at -40, so the first line sits at -40 with
		/// names from -24, and the second at 24. The start is clamped to -48, so tall pages extend
		/// downward.
		/// </summary>
		public void ComputeTimingAndPositioning()
		{
			int totalDur = 190;
			int totalHeight = 0;
			if (creditsElements != null)
			{
				for (int i = 0; i < creditsElements.Length; i++)
				{
					var element = creditsElements[i];
					if (element.frameOffset == -1)
						element.frameOffset = 0;

					if (i != 0)
					{
						totalHeight += element.separation;
					}
					if (element.sprite != null)
						totalHeight += (int)element.sprite.Height;
					else
						totalHeight += 16 * (1 + element.names.Length);

					// Each line of text adds 30 frames, including for sprite elements.
					totalDur += 30 * (1 + element.names.Length);
				}

				var yTop = totalHeight / 2;
				var yCurr = Math.Max(-48, -yTop);
				for (int i = 0; i < creditsElements.Length; i++)
				{
					var element = creditsElements[i];
					if (i != 0)
						yCurr += element.separation;

					if (element.sprite != null)
					{
						// Sprite elements are positioned at their vertical centre, while text
						// elements use their top line.
						element.position = new Vector2(0f, yCurr + (int)(element.sprite.Height / 2f));
						yCurr += (int)element.sprite.Height;
					}
					else
					{
						element.position = new Vector2(0f, yCurr);
						element.namePosition = new Vector2(0f, yCurr + 16);
						yCurr += 16 * (1 + element.names.Length);
					}
				}
			}
			if (duration == -1)
			{
				duration = totalDur;
			}
		}

		/// <summary>
		/// Clears the peak flag so onPeak can fire again for this run.
		/// </summary>
		public void Start(int frame)
		{
			wasPeak = false;
			startFrame = frame;
			onStart?.Invoke();
		}

		public void Update(int frame)
		{
			if (IsDone)
				return;

			var localFrame = frame - startFrame;
			// Past the duration, every element is deactivated. The page is done only on the first
			// Update where none is still fading; with no elements it finishes immediately. The
			// IsDone guard stops onEnd from firing again.
			if (localFrame >= duration)
			{
				bool isOn = true;
				if (creditsElements != null)
				{
					for (int i = 0; i < creditsElements.Length; i++)
					{
						var element = creditsElements[i];
						element.isActive = false;
						// IsOn is read right after isActive is cleared, so only leftover fade
						// keeps the page running.
						if (element.IsOn)
							isOn = false;
					}
				}
				IsDone = isOn;
				if (isOn)
				{
					onEnd?.Invoke();
				}
			}
			else
			{
				if (creditsElements != null)
				{
					bool allOn = true;
					for (int i = 0; i < creditsElements.Length; i++)
					{
						var element = creditsElements[i];
						// Elements switch on at their offset and stay on until the duration
						// passes.
						if (localFrame >= element.frameOffset)
						{
							element.isActive = true;
						}
						if (!element.IsMax)
						{
							allOn = false;
						}
					}

					// Fires once per Start, on the first Update after every element has fully
					// faded in. It never fires when there are no elements.
					if (allOn && !wasPeak)
					{
						onPeak?.Invoke();
						wasPeak = true;
					}
				}
			}
		}

		public void Draw(GameSystem game, BatchManager batches)
		{
			if (creditsElements != null)
			{
				for (int i = 0; i < creditsElements.Length; i++)
				{
					var element = creditsElements[i];
					element.Draw(font, game, batches);
				}
			}
		}
	}
}
