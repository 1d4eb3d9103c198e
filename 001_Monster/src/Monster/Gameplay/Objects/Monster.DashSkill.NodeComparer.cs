/*
 * Sorts monster nodes nearest-first by squared distance to an aim point. The caller stores the aim
 * in the shared static comparer, then passes its cached Comparison delegate to List.Sort.
 */
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using Monster.Sounds;
using Monster.SaveState;
using System;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Scene;

namespace Monster.Gameplay.Objects
{
	public partial class Monster
	{
		public partial class DashSkill : MonsterSkill
		{
			static readonly DashCompareNodes dashComparer = new DashCompareNodes();

			class DashCompareNodes
			{
				public Vector2 aim;
				public readonly Comparison<MonsterNode> comparison;

				public DashCompareNodes()
				{
					comparison = Compare;
				}

				public int Compare(MonsterNode x, MonsterNode y)
				{
					// Squared lengths order the same way as true distances because both are
					// non-negative, so no square root is taken.
					float dx = (x.Position - aim).LengthSquared();
					float dy = (y.Position - aim).LengthSquared();

					return dx.CompareTo(dy);
				}
			}
		}
	}
}
