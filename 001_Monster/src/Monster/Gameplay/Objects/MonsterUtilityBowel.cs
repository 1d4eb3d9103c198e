/*
 * Models a stretchy tube as a chain of points spaced one segment length apart, running from an
 * origin to a moving target, and draws it as tapered, wobbling quads. Update trims points the
 * target has moved back past, adds points toward it, cuts out loops where the newest segment
 * crosses older ones, and recomputes the length. Draw runs the retract or bulge animation through
 * the shared retraction sweep, then hands each gap between points to SupersampleTentacle. That
 * method splits the gap into a curve of short pieces and passes each to DrawTentaclePiece. Draw
 * returns the point the caller should treat as the tube's end, or its new origin once an animation
 * finishes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Graphics;
using Monster.Engine;
using Monster.Common;

namespace Monster.Gameplay.Objects
{
	public class MonsterUtilityBowel
	{
		/// <summary>
		/// Each length has a derived field kept in step by the matching property setter, so set
		/// these only through SegmentLength and SupersampledSegmentLength.
		/// </summary>
		private float segmentLength;
		private float segmentLengthSquared;
		private float supersampledSegmentLength;
		private float supersamplerScaler;

		public int spriteOffset;

		public Color bowelColor;
		public Color bulgeColor;

		public float SegmentLength
		{
			get => segmentLength;
			set
			{
				segmentLength = value;
				segmentLengthSquared = value * value;
			}
		}

		public float SupersampledSegmentLength
		{
			get => supersampledSegmentLength;
			set
			{
				supersampledSegmentLength = value;
				// A value of 0 makes the scaler infinite.
				supersamplerScaler = 1f / value;
			}
		}

		/// <summary>
		/// Width per side is minThickness plus a cosine wobble of up to maxAnimThickness plus
		/// addThickness, with the last term tapering from full at the origin to 0 at the target.
		/// </summary>
		public float addThickness = 1;
		public float minThickness = 2;
		public float maxAnimThickness = 1;

		private float totalLength;
		public Vector2 origin;
		public Vector2 retractingTarget;

		public Vector2 PreviousPoint
		{
			get
			{
				// With fewer than two points the origin stands in, so the first segment runs from
				// the origin.
				if (points.Count <= 1)
					return origin;
				return points[points.Count - 2];
			}
		}
		public Vector2 CurrentPoint
		{
			get
			{
				if (points.Count <= 0)
					return origin;
				return points[points.Count - 1];
			}
		}
		public Vector2 FollowPoint
		{
			get
			{
				// While retracting, this follows the point at the current fraction of the chain,
				// so it walks back toward the origin.
				if (animation == Animation.RETRACTING && points.Count > 0)
					return points[Math.Min(points.Count - 1, (int)(points.Count * retraction.current))];
				return CurrentPoint;
			}
		}
		public float TotalLength => totalLength;

		private readonly SpriteCollection bowelTexture;
		private readonly List<Vector2> points = new List<Vector2>(512);
		private readonly GameSystem game;
		private float maxDrawnLength;
		private float bulgePosition;
		/// <summary>
		/// Sweeps from 1 toward 0; Retract and TransformIntoVictim restart it at 1 with their own
		/// speed.
		/// </summary>
		private readonly SweepFloat retraction;
		private Animation animation;

		private enum Animation
		{
			NONE, RETRACTING, BOWEL_MOVEMENT,
		}

		public bool IsAnimating => animation != Animation.NONE;
		public float AnimationProgress => 1f - retraction.current;

		public MonsterUtilityBowel(GameSystem game, SpriteCollection bowelTexture)
		{
			this.game = game;
			this.bowelTexture = bowelTexture;

			retraction = new SweepFloat(game.Engine, 1f, 1f)
			{
				target = 0f,
			};

			this.SegmentLength = 32;
			this.SupersampledSegmentLength = 8;
			this.bowelColor = Color.Gray;
			this.bulgeColor = Color.White;
		}

		public void ClearPoints()
		{
			totalLength = 0;
			this.points.Clear();
			animation = Animation.NONE;
			retraction.current = 1f;
		}

		public void Update(Vector2 origin, Vector2 targetPosition, bool intersect = true)
		{
			// Removes trailing points while the target lies behind the last segment and keeps
			// getting closer, so the chain shortens when the target moves back.
			Vector2 intermediateVector = targetPosition - CurrentPoint;

			float prevDist = float.PositiveInfinity;
			while (true)
			{
				float len = intermediateVector.LengthSquared();

				var d = CurrentPoint - PreviousPoint;
				// Stops once the distance grows or the target is ahead of the last segment's
				// direction.
				if (len > prevDist || Vector2.Dot(intermediateVector, d) > 0)
					break;

				prevDist = len;
				int count = this.points.Count;
				if (count <= 0)
					break;

				this.points.RemoveAt(count - 1);
				intermediateVector = targetPosition - CurrentPoint;
			}

			intermediateVector = targetPosition - CurrentPoint;

			// Adds points one segmentLength apart: with length 32, a last point at (0,0) and a
			// target at (100,0), it adds (32,0), (64,0) and (96,0), leaving a 4-unit tail.
			while (true)
			{
				float mag = intermediateVector.Length();
				if (mag <= segmentLength)
					break;

				this.points.Add(CurrentPoint + segmentLength * intermediateVector / mag);
				intermediateVector = targetPosition - CurrentPoint;
			}

			Segment seg = new Segment(targetPosition, this.CurrentPoint);

			Vector2 norm = seg.Direction.SafeNormalize();

			// Stretches the tail segment by one unit at each end so that crossings at endpoints
			// still count.
			seg.start -= norm;
			seg.end += norm;

			if (intersect)
			{
				bool collided = false;
				int lastCollision = 0;
				// Scans from older to newer segments but skips the newest one, which shares a
				// point with the tail. lastCollision ends at the lowest crossing index, so the
				// largest loop is cut.
				for (int i = this.points.Count - 2; i >= 1; i--)
				{
					Segment pointsSeg = new Segment(points[i], points[i - 1]);

					norm = seg.Direction.SafeNormalize();

					pointsSeg.start -= norm;
					pointsSeg.end += norm;

					if (EngineMath.SegmentIntersectionTwoSides(pointsSeg, seg, out var c))
					{
						lastCollision = i;
						collided = true;
					}
				}

				if (collided)
				{
					// Sprays 8 blood particles along each segment of the loop being cut.
					for (int i = (lastCollision + 1), max = points.Count; i < max; i++)
					{
						for (int j = 1; j <= 8; j++)
						{
							float t = j / 8f;

							var pt = Vector2.Lerp(points[i - 1], points[i], t);

							this.game.AllParticles.Blood.AddParticle(pt, RandomExtensions.InsideUnitCircle(this.game.Random) * 1.2f);
						}
					}

					// Removes the loop but keeps the newest point; with 10 points and
					// lastCollision 3, points 3 to 8 go, leaving 0, 1, 2 and 9.
					points.RemoveRange(lastCollision, points.Count - lastCollision - 1);
				}
			}

			UpdateLength(origin, targetPosition);
		}

		public void Retract(float speed = 2)
		{
			animation = Animation.RETRACTING;
			retraction.sweepSpeed = speed;
			retraction.current = 1f;
		}

		public void TransformIntoVictim()
		{
			animation = Animation.BOWEL_MOVEMENT;
			retraction.sweepSpeed = 1f;
			retraction.current = 1;
		}

		/// <summary>
		/// Sums origin to first point, each segment, and last point to target; with no points it is
		/// the straight distance.
		/// </summary>
		private void UpdateLength(Vector2 start, Vector2 end)
		{
			if (this.points.Count > 0)
			{
				int count = this.points.Count;
				totalLength = (start - points[0]).Length();
				for (int i = 1; i < count; i++)
					totalLength += (points[i] - points[i - 1]).Length();
				totalLength += (end - points[count - 1]).Length();

				return;
			}

			totalLength = (start - end).Length();
		}

		public Vector2 Draw(Vector2 origin, Vector2 targetPosition, BatchManager batches, float originCorrection = 0)
		{
			// Shift of the origin since the stored origin; originCorrection decides how much of it
			// bends the chain.
			Vector2 correction = origin - this.origin;
			int count = this.points.Count;
			// With a single point it is zero; it is used only in the retraction lerp and
			// the originCorrection scaling.
			float countInv = count > 1 ? 1f / (count - 1) : 0f;
			// A zero-length tube ends any animation and draws nothing.
			if (totalLength == 0)
			{
				animation = Animation.NONE;
				return origin;
			}

			if (IsAnimating)
			{
				retraction.ProcessLinear();

				if (retraction.current == 0)
				{
					// Once the sweep reaches 0 the points are cleared; a victim transform moves
					// the caller's origin to the target, and a retract keeps it.
					var newOrigin = animation == Animation.BOWEL_MOVEMENT ? targetPosition : origin;
					ClearPoints();
					return newOrigin;
				}
			}

			this.maxDrawnLength = this.totalLength;

			float totalLengthInv = 1f / totalLength;

			if (count > 0)
			{
				Vector2 normal = Vector2.Zero;
				Vector2 normal90 = Vector2.Zero;

				int spriteCounter = this.spriteOffset - 1;
				float lengthSum = 0;

				if (animation == Animation.RETRACTING)
				{
					this.bulgePosition = float.NegativeInfinity;
					maxDrawnLength *= retraction.current;
					// Places the end between chain points at the current fraction: with 10 points
					// and current 0.55, f = 5.5, so it lies halfway between points 5 and 6.
					float f = count * retraction.current;
					int ip2 = (int)f;
					int ip1 = Math.Min(count - 1, ip2 + 1);
					float lp1 = f - ip2;
					targetPosition = Vector2.Lerp(this.points[ip2] + correction * (1 - ip2 * countInv) * originCorrection, this.points[ip1] + correction * (1 - ip1 * countInv) * originCorrection, lp1);
				}
				else
				{
					// Moves the bulge from two segments before the origin (current 1) to the
					// tube's end (current 0); at rest current stays 1, which keeps the bulge at
					// -64 with the default length.
					this.bulgePosition = (this.segmentLength * 2 + this.totalLength) * (1 - retraction.current) - this.segmentLength * 2;
				}

				bool exit = false;

				// Origin-side points take the full correction, scaled by (1 - i * countInv), which
				// falls to 0 at the far end.
				Vector2 pointA = this.points[0] + correction * originCorrection;

				exit |= SupersampleTentacle(batches, origin, pointA, totalLengthInv, ref spriteCounter, ref lengthSum, ref targetPosition, ref normal, ref normal90);

				if (!exit)
				{
					for (int i = 1; i < count && !exit; i++)
					{
						// From the third point on, sprite numbering restarts at spriteOffset.
						if (i == 2)
							spriteCounter = this.spriteOffset;

						float amt = 0;
						if (originCorrection > 0)
						{
							amt = 1 - i * countInv;
							amt *= originCorrection;
						}

						Vector2 pointB = this.points[i] + correction * amt;

						exit |= SupersampleTentacle(batches, pointA, pointB, totalLengthInv, ref spriteCounter, ref lengthSum, ref targetPosition, ref normal, ref normal90);

						pointA = pointB;
					}
				}

				// The last stretch runs from the final point to the target.
				if (!exit)
					SupersampleTentacle(batches, pointA, targetPosition, totalLengthInv, ref spriteCounter, ref lengthSum, ref targetPosition, ref normal, ref normal90);
			}

			return targetPosition;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private bool SupersampleTentacle(BatchManager batches,
						 Vector2 a, Vector2 b,
						 float invTotalLength,
						 ref int spriteCounter,
						 ref float lengthSum,
						 ref Vector2 targetPosition,
						 ref Vector2 normal,
						 ref Vector2 normal90)
		{
			Vector2 normalRaw = (b - a);
			float mag = normalRaw.Length();
			// The control point continues the previous piece's direction, so joints between gaps
			// bend smoothly instead of kinking.
			Vector2 halfpoint = a + normal * mag * 0.5f;

			// With the default scaler of 1/8, a 32-unit gap is split into 4 pieces of 8; a gap
			// shorter than 8 gives 0 pieces and draws nothing.
			int segments = (int)(mag * supersamplerScaler);
			float segmentsInv = 1f / segments;

			// A local copy advances piece by piece, while the caller's total gets the exact gap
			// length afterwards.
			float lengthSumInit = lengthSum;
			float pieceLength = mag * segmentsInv;
			for (int i = 1; i <= segments; i++)
			{
				float lerp = i * segmentsInv;
				Vector2 c = Vector2.Lerp(Vector2.Lerp(a, halfpoint, lerp), b, lerp);
				if (DrawTentaclePiece(batches, a, c, invTotalLength, pieceLength, ref lengthSumInit, ref targetPosition, ref spriteCounter, ref normal, ref normal90))
					return true;

				a = c;
			}

			lengthSum += mag;

			return false;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private bool DrawTentaclePiece(BatchManager batches,
						 Vector2 a, Vector2 b,
						 float invTotalLength,
						 float pieceLength,
						 ref float lengthSum,
						 ref Vector2 targetPosition,
						 ref int spriteCounter,
						 ref Vector2 normal,
						 ref Vector2 normal90)
		{
			bool exit = false;

			// The previous perpendicular is used for this piece's start edge, so neighbouring
			// quads share an edge.
			Vector2 normalOld = normal90;

			normal = b - a;
			// Past the drawn length the piece is snapped to the target and drawing stops.
			if (lengthSum > this.maxDrawnLength)
			{
				b = targetPosition;
				exit = true;
			}

			if (pieceLength != 0)
				normal /= pieceLength;

			normal90 = new Vector2(-normal.Y, normal.X);

			float iamt = EngineMath.Clamp((lengthSum - this.bulgePosition) * 0.5f, 0, 1) * EngineMath.Clamp((this.bulgePosition + 32 - lengthSum) * 0.3f, 1, 2);
			float ir = maxAnimThickness * (float)EngineMath.QuickCos((spriteCounter - 1) * 0.8 + batches.time * 2);
			Vector2 iq = (minThickness + ir + addThickness * (1 - lengthSum * invTotalLength)) * normalOld * iamt;

			// Below the bulge the first factor is 0, which hides the tube. Just past it the second
			// factor doubles the width: with the bulge at 100 and lengthSum at 110, it is 1 * 2.
			float amt = EngineMath.Clamp((lengthSum - this.bulgePosition) * 0.5f, 0, 1) * EngineMath.Clamp((this.bulgePosition + 32 - lengthSum) * 0.3f, 1, 2);
			float r = maxAnimThickness * (float)EngineMath.QuickCos((spriteCounter) * 0.8 + batches.time * 2);
			lengthSum += pieceLength;
			Vector2 q = (minThickness + r + addThickness * (1 - lengthSum * invTotalLength)) * normal90 * amt;

			if (amt != 0 || iamt != 0)
				bowelTexture[spriteCounter + this.spriteOffset].DrawQuad(a + iq, b + q, b - q, a - iq, Color.Lerp(bowelColor, bulgeColor, amt));

			// A negative counter stays put, so only non-negative counters advance the sprite.
			if (spriteCounter >= 0)
				spriteCounter++;

			return exit;
		}
	}
}
