/*
 * Bakes a rigged model's skeletal animations into a packed sprite sheet. LoadAnimations turns
 * animation configs into sampled Animation entries, and Process then renders each sample as a
 * sprite, returns the sheet description and leaves the pixels in Output. Sprites are dealt
 * round-robin to three ChannelContext packers, each owning a 1024 by 1024 quadrant of a
 * double-size intermediate target and tinting its sprites pure red, green or blue. Each packer
 * places sprites left to right in rows, dropping each one just below the tallest span it overlaps
 * in the previous row. The quadrants are finally added onto one output texture, so each sprite
 * occupies a single color channel, identified by its material. LoadAnimations must run first;
 * otherwise Process returns null.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Engine.Materials;
using Monster.Extensions;
using Monster.Graphics;
using System;
using System.Collections.Generic;
using System.IO;

namespace Monster.Graphics3D
{
	public class SkeletalToSprite : InternalDisposableResource
	{
		/// <summary>
		/// Size of one channel quadrant and of the final output, and the width at which packing
		/// rows wrap.
		/// </summary>
		const int width = 1024, height = 1024;
		private readonly GraphicsDevice device;
		private readonly RenderTarget2D output;
		private readonly RenderTarget2D intermediateOutput;
		/// <summary>
		/// Three packers in fixed red, green, blue order; each offset is that packer's quadrant
		/// origin in the intermediate target.
		/// </summary>
		private readonly ChannelContext[] channels;
		public I3DContentLogger logger;

		private readonly SpriteBatch spriteBatch;
		private Texture2D texture; 
		private RiggedModel model;
		private List<Animation> animations = new();
		private byte[] outputData;
		private ModelBone rootBoneInstance;
		private int channelIndex;

		public Texture2D Output => output;
		/// <summary>
		/// The first read copies the output pixels, four bytes each, into a cached array; later
		/// reads return that same array without reading the render target again, even after another
		/// Process.
		/// </summary>
		public byte[] OutputData 
		{ 
			get
			{
				if (outputData == null)
				{
					outputData = new byte[output.Width * output.Height * 4];
					output.GetData(outputData, 0, outputData.Length);
				}
				return outputData;
			}
		}

		/// <summary>
		/// Projected mesh points of the current frame and of the last frame actually drawn,
		/// compared to detect frames that would render identically.
		/// </summary>
		private readonly List<Vector2> oldPoints = new(width);
		private readonly List<Vector2> points = new(width);
		/// <summary>
		/// Data of the last drawn sprite, reused for repeated frames; it is cleared at the start of
		/// every animation, so an animation's first frame is always drawn.
		/// </summary>
		private SpriteAttachmentFile previousAttachment;
		private Vector2 previousPivot;
		private AABB previousSpriteAABB;
		private ChannelContext previousChannel; 

		private Vector2 position = Vector2.Zero;
		public string animationDirectory = "";

        public SkeletalToSprite(GraphicsDevice device)
		{
			this.device = device;
			spriteBatch = new SpriteBatch(device);
			output = new RenderTarget2D(device, width, height, false, SurfaceFormat.Color, DepthFormat.None, 0, RenderTargetUsage.PreserveContents);
			// Double size holds the three channel quadrants; it has a depth buffer for the 3D
			// draws, and PreserveContents keeps earlier sprites when it is bound again.
			intermediateOutput = new RenderTarget2D(device, 2 * width, 2 * height, false, SurfaceFormat.Color, DepthFormat.Depth16, 0, RenderTargetUsage.PreserveContents);
			channels = new ChannelContext[]
			{
				new ChannelContext(new Color(1f, 0f, 0f), new Vector2(0, 0), MaterialType.MULTICHANNEL_R),
				new ChannelContext(new Color(0f, 1f, 0f), new Vector2(width, 0), MaterialType.MULTICHANNEL_G),
				new ChannelContext(new Color(0f, 0f, 1f), new Vector2(0, height), MaterialType.MULTICHANNEL_B),
			};
		}

		protected override void DisposeManaged()
		{
			spriteBatch.Dispose();
			output.Dispose();
			intermediateOutput.Dispose();
		}

		public void LoadAnimations(I3DContentLoader loader, AnimationConfig[] animationConfigs)
		{
			model = loader.LoadRiggedModel();
			texture = loader.LoadTexture();
			model.Skin = texture;
			// This bone is the pivot whenever an animation names no pivot bone.
			rootBoneInstance = model.GetBone("RootNode");

			List<int> meshParts = new List<int>();
			// Replaces any previously loaded animations; order matters, because Process can only
			// clone an entry listed earlier.
			animations = new();
			for(int i = 0; i < animationConfigs.Length; i++)
			{
				var config = animationConfigs[i];
				if(config.copyFrom != null)
				{
					// Copy entries keep only their name, source and direction; their frames are
					// taken from the source in Process.
					animations.Add(new Animation { name = config.name, copyFrom = config.copyFrom, reversed = config.reversed });
				}
				else
				{
					// Asset paths are resolved under animationDirectory, and only the first clip
					// of each loaded file is used.
					var skeletalAnimation = loader.LoadSkeletalAnimation(Path.Combine(animationDirectory, config.assetA));
					AnimationClipData transitionClip = null;
					if(config.assetB != null)
					{
						transitionClip = loader.LoadSkeletalAnimation(Path.Combine(animationDirectory, config.assetB)).clips[0];
					}
					AnimationClipData fadeClip = null;
					if(config.fadeAsset != null)
					{
						fadeClip = loader.LoadSkeletalAnimation(Path.Combine(animationDirectory, config.fadeAsset)).clips[0];
					}
					var attachment = AnimatedMeshConfig.MeshPartToConfig(config.meshPart);

					// The list is reused across configs and copied by ToArray, so each animation
					// keeps its own mesh index array.
					meshParts.Clear();
					for (int p = 0; p < attachment.parts.Length; p++) meshParts.Add(model.GetMeshIndex(attachment.parts[p]));

					var clip = skeletalAnimation.clips[0];
					// A transition spans its configured duration, otherwise the clip's own length;
					// spritesheetDuration always keeps the configured value.
					var duration = config.IsTransition ? config.duration : clip.duration;
					// Angles go from degrees to radians; sample counts truncate framerate times
					// duration with a floor of one, e.g. 12 fps over 0.45 s gives 5 samples.
					animations.Add(new Animation {
						name = config.name,
						transitionToClip = transitionClip,
						clip= clip, 
						fadeBlendClip = fadeClip,
						fadeBlendTime = config.fadeBlendTime,
						duration = duration,
						spritesheetDuration = config.duration,
						attachmentOffset = attachment.attachmentOffset,
						attachment = attachment.attachmentBone != null && attachment.attachmentBone.Length > 0 ? model.GetBone(attachment.attachmentBone) : null,
						angleA = (float)(config.angleA * Math.PI / 180.0), 
						angleB = (float)(config.angleB * Math.PI / 180.0), 
						samples = Math.Max(1, (int)(config.framerate * duration)),
						blendSamples = Math.Max(1, (int)(config.framerate * config.fadeBlendTime)),
						framerate = config.framerate, 
						reversed = config.reversed,
						pivotOffset = attachment.pivot, 
						pivotBone = attachment.pivotAsBone != null && attachment.pivotAsBone.Length > 0 ? model.GetBone(attachment.pivotAsBone) : null,
						meshParts = meshParts.ToArray(),
					});
				}
			}
		}

		public SpritesheetFile Process(SpritesheetFile extraSpritesheet, Texture2D extraSpritesheetTexture)
		{
			if (model == null) return null;

			var result = new SpritesheetFile();

			// Depth testing and alpha blending for the 3D passes; the states are set back after
			// compositing.
			device.BlendState = BlendState.AlphaBlend;
			device.SamplerStates[0] = SamplerState.PointClamp;
			device.SamplerStates[1] = SamplerState.LinearClamp;
			device.DepthStencilState = DepthStencilState.Default;

			var skeleton = new AnimatedSkeleton(model);
			// Every three channels restart
			PrepareChannels();
			// Orthographic projection covering the whole 2048 by 2048 intermediate target.
			var projection = CreateProjection(width * 2, height * 2);
			Dictionary<string, SpritesFile> collections = new();
			for (int a = 0, count = animations.Count; a < count; a++)
			{
				var animation = animations[a];
				var collection = new SpritesFile { name = animation.name, duration = animation.spritesheetDuration };
				// Cloning only happens if the source appears earlier in the list, since
				// collections holds just the animations already produced; reversed copies take the
				// frames in reverse order.
				if (animation.copyFrom != null && collections.TryGetValue(animation.copyFrom, out var copy))
				{
					logger?.Log("Cloning {1} to {0}...", animation.copyFrom, animation.name);
					if (animation.reversed)
					{
						for (int i = copy.sprites.Count - 1; i >= 0; i--) collection.sprites.Add(copy.sprites[i]);
					}
					else
					{
						for (int i = 0, len = copy.sprites.Count; i < len; i++) collection.sprites.Add(copy.sprites[i]);
					}
                }
				else
				{
                    logger?.Log("Processing {0}...", animation.name);
                    PrepareAnimationCollection(projection, skeleton, animation, collection);
				}
				// A repeated name replaces the dictionary entry used by later copies, but both
				// collections still go into the result.
				collections[animation.name] = collection;
				result.irregularSprites.Add(collection);
			}

			// Extra sprites continue the same channel rotation and packing cursors and still draw
			// into the intermediate target.
			AddExtraSprites(result, extraSpritesheet, extraSpritesheetTexture);

			// Each quadrant is drawn shifted back by its offset so all three land at the output
			// origin; additive blending over black merges the pure red, green and blue tints
			// without overwriting each other.
			device.SetRenderTarget(output);
			device.Clear(Color.Black);
			spriteBatch.Begin(blendState: BlendState.Additive, samplerState: SamplerState.PointClamp);
			for (int i = 0; i < channels.Length; i++)
			{
				spriteBatch.Draw(intermediateOutput, -channels[i].offset, Color.White);
			}
			spriteBatch.End();
			device.DepthStencilState = DepthStencilState.None;
			device.BlendState = BlendState.AlphaBlend;
			device.SamplerStates[0] = SamplerState.PointClamp;
			device.SetRenderTarget(null);

			return result;
		}

		/// <summary>
		/// Every group from the extra sheet, whether arranged or irregular, is copied as an
		/// irregular group of the same name, inside one sprite batch.
		/// </summary>
		private void AddExtraSprites(SpritesheetFile targetSpritesheet, SpritesheetFile spritesheet, Texture2D spritesheetTexture)
		{
			spriteBatch.Begin(blendState: BlendState.Additive, samplerState: SamplerState.PointClamp);
			foreach(var arrangedSpritesFile in spritesheet.sprites)
			{
				var group = new SpritesFile { name = arrangedSpritesFile.name };
				foreach(var file in arrangedSpritesFile)
				{
					AddExtraSprite(group, file, spritesheetTexture);
				}
				targetSpritesheet.irregularSprites.Add(group);
			}
			foreach(var irregularSpritesFile in spritesheet.irregularSprites)
			{
				var group = new SpritesFile { name = irregularSpritesFile.name };
				foreach(var sprite in irregularSpritesFile.sprites)
				{
					AddExtraSprite(group, sprite, spritesheetTexture);
				}
				targetSpritesheet.irregularSprites.Add(group);
			}
			spriteBatch.End();
		}

		/// <summary>
		/// Copies one source sprite into the next channel: its rect becomes a box, is moved to the
		/// packer cursor and fitted into a row, then drawn tinted with the channel color. The
		/// output keeps the source size and pivot but gets the new rect and the channel material.
		/// </summary>
		private void AddExtraSprite(SpritesFile targetSprites, SingleSpriteFile sprite, Texture2D spritesheetTexture)
		{
			AABB spriteAABB = new();
			spriteAABB.Update(new FloatRect(sprite.rect.x, sprite.rect.y, sprite.rect.w, sprite.rect.h));
			var pivot = new Vector2(sprite.pivotPixels.x, sprite.pivotPixels.y);

			var channelContext = SwitchChannel();
			RepositionSpriteToTopLeft(channelContext.position, ref spriteAABB, ref pivot);
			channelContext.FitAABBIn(ref spriteAABB, (int)sprite.rect.w);

			var spritesheetRectangle = new Rectangle((int)sprite.rect.x, (int)sprite.rect.y, (int)sprite.rect.w, (int)sprite.rect.h);
			spriteBatch.Draw(spritesheetTexture, new Vector2(spriteAABB.minX, spriteAABB.minY), spritesheetRectangle, channelContext.color);
			channelContext.OccupySpace(spritesheetRectangle.Width, spritesheetRectangle.Height);

			var outputSprite = new SingleSpriteFile
			{
				material = channelContext.material, 
				rect = new SpriteRect { x = spriteAABB.minX, y = spriteAABB.minY, w = sprite.rect.w, h = sprite.rect.h },
				attachment = sprite.attachment,
				pivotPixels = sprite.pivotPixels,
			};
			targetSprites.sprites.Add(outputSprite);
		}

		private void PrepareChannels()
		{
			// The intermediate target stays bound for all sprite drawing until compositing in
			// Process.
			device.SetRenderTargets(intermediateOutput);
			device.Clear(Color.Black);
			for (int i = 0; i < channels.Length; i++)
			{
				// channelIndex is not reset, so the rotation continues from where the previous run
				// stopped.
				channels[i].Reset();
			}
		}

		private ChannelContext SwitchChannel()
		{
			// Only depth is cleared, so a new sprite's depth test ignores earlier models while all
			// colors stay.
			device.Clear(ClearOptions.DepthBuffer, Color.Transparent, device.Viewport.MaxDepth, 0);
			// Round-robin: after the third channel the index wraps back to 0.
			var result = channels[channelIndex++];
			if (channelIndex == channels.Length) channelIndex = 0;
			return result;
		}

		private void PrepareAnimationCollection(Matrix projection, AnimatedSkeleton skeleton, Animation animation, SpritesFile collection)
		{
			skeleton.ResetBones();
			var samples = animation.samples;
			var angleA = animation.angleA;
			var angleB = animation.angleB;
			// Scales the sample fraction so the angle reaches angleB at the last sample: with 5
			// samples, i = 4 gives 4/5 * 5/4 = 1.
			var spread = samples > 1 ? (float)samples / (samples - 1) : 1;
			var blendSamples = animation.blendSamples;
			double startTime = 0;
			double duration = animation.clip.duration;
			double time = duration;

			if(animation.transitionToClip != null)
			{
				double transitionDuration = animation.transitionToClip.duration;
				// With a transition clip, sampling starts at a whole number of clip lengths minus
				// one transition length; a 2 s clip and a 0.5 s transition give ceil(4) * 2 - 0.5
				// = 7.5.
				time = (Math.Ceiling(duration / transitionDuration) * duration) - transitionDuration;
			}
			// Fade frames exist only with a fade clip, and they come out of the same sample budget
			// as the main frames.
			int blendIterations = animation.fadeBlendClip != null ? blendSamples : 0;
			oldPoints.Clear();
			points.Clear();
			previousAttachment = default;
			previousPivot = default;
			previousSpriteAABB = default;
			previousChannel = null;

			// Fade-in: the fade clip's pose at time 0 is set first, then the main clip is played
			// with a blend of fadeBlendTime, and frames are taken in even steps across that blend
			// at angleA.
			if (animation.fadeBlendClip != null)
			{
				skeleton.PlayNewAnimation(animation.fadeBlendClip, -9.223372036854775e+11, 0);
				skeleton.ComputeAnimation(0, 0);
				skeleton.PlayNewAnimation(animation.clip, time, animation.fadeBlendTime);
				for (int i = 0; i < blendIterations; i++)
				{
					startTime = time + i * animation.fadeBlendTime / blendIterations;
					AddSprite(projection, skeleton, animation, collection, animation.angleA, startTime, startTime % duration);
				}
				// Main frames continue from the last fade-in time, after the main clip is
				// restarted without blending.
				time = startTime;
				skeleton.PlayNewAnimation(animation.clip, -9.223372036854775e+11, 0);
				skeleton.ComputeAnimation(duration, 0);
			}
			else
			{
				skeleton.PlayNewAnimation(animation.clip, -9.223372036854775e+11, 0);
			}

			if(animation.transitionToClip != null)
			{
				// The skeleton is evaluated once at 0 before the transition clip plays with a
				// blend spanning the animation duration.
				skeleton.ComputeAnimation(0, 0);
				skeleton.PlayNewAnimation(animation.transitionToClip, time, (float)animation.duration);
			}

			// Main frames use what is left of the budget: 10 samples with 2 blend iterations give
			// 6 frames, and if the blends take every sample, none are made.
			for (int i = 0, maxSamples = samples - blendIterations * 2; i < maxSamples; i++)
			{
				// Reversed runs walk the fraction downward, so both time and angle go backwards.
				var coefficient = animation.reversed ? (double)(samples - i - 1) / samples : (double)i / samples;
				var angle = MathHelper.Lerp(angleA, angleB, (float)coefficient * spread);
				startTime = time + coefficient * animation.duration;
				var loopTime = startTime % (duration);
				AddSprite(projection, skeleton, animation, collection, angle, startTime, loopTime);
			}

			// Fade-out mirrors the fade-in, starting from the last main frame time and held at
			// angleB.
			if(animation.fadeBlendClip != null)
			{
				time = startTime; // don't leave gaps on smooth transition
				skeleton.PlayNewAnimation(animation.fadeBlendClip, time, animation.fadeBlendTime);
				for (int i = 0; i < blendIterations; i++)
				{
					startTime = time + i * animation.fadeBlendTime / blendIterations;
					AddSprite(projection, skeleton, animation, collection, animation.angleB, startTime, startTime % duration);
				}
			}
		}

		/// <summary>
		/// Renders one sampled pose as a sprite, or repeats the previous sprite entry when the
		/// projected points did not move.
		/// </summary>
		private void AddSprite(Matrix projection, AnimatedSkeleton skeleton, Animation animation, SpritesFile collection,
			float angle, double time, double loopTime)
		{
			var skins = animation.meshParts;

			skeleton.ComputeAnimation(loopTime, time);
			var pivot = GetPivot(animation.pivotBone ?? rootBoneInstance, projection, animation.pivotOffset, skeleton, angle, out _);

			// Compute AABB 
			AABB spriteAABB = new();
			spriteAABB.Clear();
			points.Clear();
			// Each mesh part's box is merged into one; the points list handed to
			// ComputeAnimationAABB is what the repeat check below compares.
			for(int i = 0; i < skins.Length; i++) spriteAABB.UpdateAdd(ComputeStateAABB(Vector2.Zero, projection, skeleton, skins[i], angle));

			// if sprite is equal in new frame, don't add
			var unchanged = false;
			// A frame counts as repeated only if the point counts match and every point lies
			// within a tiny squared distance of the last drawn frame's point.
			if(points.Count == oldPoints.Count)
			{
				unchanged = true;
				for(int i = 0, len = points.Count; i < len; i++)
				{
					if((points[i] - oldPoints[i]).LengthSquared() > 2.3841858e-07f)
					{
						unchanged = false;
						break;
					}
				}
			}
			// A repeated frame reuses the earlier rect, channel, pivot and attachment and draws
			// nothing, so it takes no sheet space.
			if (unchanged && previousChannel != null)
			{
                collection.sprites.Add(new SingleSpriteFile
                {
                    material = previousChannel.material,
                    attachment = previousAttachment,
                    rect = new SpriteRect { x = previousSpriteAABB.minX, y = previousSpriteAABB.minY, w = (int)(previousSpriteAABB.maxX - previousSpriteAABB.minX), h = (int)(previousSpriteAABB.maxY - previousSpriteAABB.minY) },
                    pivotPixels = new() { x = previousPivot.X, y = previousPivot.Y },
                });
                return;
            }

			// Switch to another render target for next column
			var channel = SwitchChannel();
			spriteAABB = spriteAABB + channel.position;
			
			// Only drawn frames update oldPoints, so later frames are compared against the last
			// sprite actually stored.
			oldPoints.Clear();
			oldPoints.AddRange(points);
			spriteAABB.Extend(1); // Extend by one pixel in each direction to fight rounding errors
			// compute sprite attachment
			var attachment = new SpriteAttachmentFile { nx = 1 };
			Vector2 newPivot = pivot;
			if (animation.attachment != null)
			{
				// The attachment is the bone's pixel position relative to the pivot, pushed along
				// the bone's projected direction by attachmentOffset; that direction is also
				// stored as the normal.
				var dir = GetPivot(animation.attachment, projection, Vector2.Zero, skeleton, angle, out var angle2D) - pivot;
				attachment.x = dir.X + animation.attachmentOffset * angle2D.X;
				attachment.y = dir.Y + animation.attachmentOffset * angle2D.Y;
				attachment.nx = angle2D.X;
				attachment.ny = angle2D.Y;
			}

			// Check if it fits - if not, switch to a different place on the spritesheet
			var positionInImage = RepositionSpriteToTopLeft(channel.position, ref spriteAABB, ref newPivot);
			// The size is measured after the one-pixel extension, so it includes that margin.
			int spriteWidth = (int)(spriteAABB.maxX - spriteAABB.minX), spriteHeight = (int)(spriteAABB.maxY - spriteAABB.minY);
			// Fitting moves the box and the channel cursor by the same amount, so afterwards the
			// box top-left equals channel.position.
			channel.FitAABBIn(ref spriteAABB, spriteWidth);

			// Draw the sprite
			var offset = channel.position + positionInImage + channel.offset;
			Vector3 position = new Vector3(offset.X, offset.Y, 0);
			for (int i = 0; i < skins.Length; i++)
			{
				Quaternion rotation = Quaternion.CreateFromAxisAngle(Vector3.Up, angle);
				skeleton.Draw(skins[i], projection, position, rotation, channel.color);
			}

			collection.sprites.Add(new SingleSpriteFile
			{ 
				material = channel.material, 
				attachment = attachment, 
				rect = new SpriteRect { x = spriteAABB.minX, y = spriteAABB.minY, w = spriteWidth, h = spriteHeight },
				pivotPixels = new() { x = newPivot.X, y = newPivot.Y },
			});
			previousAttachment = attachment;
			previousChannel = channel;
			previousPivot = newPivot;
			previousSpriteAABB = spriteAABB;

			// Records the space taken, so the next sprite in this row starts one pixel to the
			// right and the next row stays below it.
			channel.OccupySpace(spriteWidth, spriteHeight);
		}

		private AABB ComputeStateAABB(Vector2 position, Matrix projection, AnimatedSkeleton skeleton, int skin, float angle)
		{
			Quaternion rotation = Quaternion.CreateFromAxisAngle(Vector3.Up, angle);
			var aabb = skeleton.ComputeAnimationAABB(skin, projection, Vector3.Zero, rotation, points);
			// Maps projected coordinates so that -1..1 becomes 0..2048 pixels, rounding outward:
			// minX -0.5 gives floor(0.5 * 1024) = 512, maxX 0.25 gives ceil(1.25 * 1024) = 1280.
			aabb.minX = (int)Math.Floor((aabb.minX + 1) * width + position.X);
			aabb.minY = (int)Math.Floor((aabb.minY + 1) * height + position.Y);
			aabb.maxX = (int)Math.Ceiling((aabb.maxX + 1) * width + position.X);
			aabb.maxY = (int)Math.Ceiling((aabb.maxY + 1) * height + position.Y);
			return aabb;
		}

		private Vector2 GetPivot(ModelBone bone, Matrix projection, Vector2 compensation, AnimatedSkeleton skeleton, float angle, out Vector2 angle2D)
		{
			// The bone's absolute transform is projected with the same rotation as the model and
			// mapped to pixels with Y flipped; translation (0, 0) gives (1024, 1024).
			model.ComputeWorldViewProjection(Vector3.Zero, Quaternion.CreateFromAxisAngle(Vector3.Up, angle));
			var worldViewProjection = model.WorldView * projection;
			var boneTransform = skeleton.bones[bone.Index].absoluteTransform * worldViewProjection;
			var translation = boneTransform.Translation;
			var pivot = new Vector2(translation.X, translation.Y);
			pivot.X = (int)Math.Floor((pivot.X + 1) * width);
			pivot.Y = (int)Math.Floor((1 - pivot.Y) * height);
			// With the translation removed, transforming unit Y gives the bone's on-screen
			// direction, which is Y-flipped and normalized into angle2D.
			boneTransform.Translation = Vector3.Zero;
			angle2D = Vector2.Transform(Vector2.UnitY, boneTransform);
			angle2D.Y *= -1;
			angle2D.Normalize();
			return pivot + compensation;
		}

		/// <summary>
		/// Shifts the box and pivot so the box's top-left sits at position and returns the shift;
		/// position (10, 20) and box min (300, 400) give (-290, -380).
		/// </summary>
		private Vector2 RepositionSpriteToTopLeft(Vector2 position, ref AABB aabb, ref Vector2 pivot)
		{
			var move = new Vector2(position.X - aabb.minX, position.Y - aabb.minY);
			aabb = aabb + move;
			pivot = pivot + move;
			return move;
		}

		private Matrix CreateProjection(int width, int height)
		{
			// Top 0 and bottom height make Y grow downward, matching pixel rows.
			return Matrix.CreateOrthographicOffCenter(0, width, height, 0, -1000, 1000);
		}

		private readonly ColumnHeightsComparer columnComparer = new();
		/// <summary>
		/// One span in a packing row: position is its left x, next is one past its right edge
		/// including the one-pixel gap, and height is its bottom y; ordering compares position
		/// only.
		/// </summary>
		private struct ColumnHeights : IComparable<ColumnHeights>
		{
			public int position, next, height;

			public int CompareTo(ColumnHeights other)
			{
				return position.CompareTo(other.position);
            }

			public static readonly Comparison<ColumnHeights> comparison = (ColumnHeights a, ColumnHeights b) =>
			{
				return a.CompareTo(b);
			};
		}
		private class ColumnHeightsComparer : IComparer<ColumnHeights>
		{
            public int Compare(ColumnHeights a, ColumnHeights b)
            {
                return a.CompareTo(b);
            }
        }

		/// <summary>
		/// Packs sprites into one 1024-wide quadrant row by row. columns holds the previous row's
		/// spans, newColumns those placed in the current row, and position is the cursor for the
		/// next sprite's top-left.
		/// </summary>
		private class ChannelContext
		{
			public Vector2 position;
			public readonly List<ColumnHeights> columns = new(256);
			public readonly List<ColumnHeights> newColumns = new(256);
			public readonly Vector2 offset;
			public readonly Color color;
			public MaterialType material;
			public int columnIndex;
			public int totalFrames;

			public ChannelContext(Color color, Vector2 offset, MaterialType material)
			{
				this.color = color;
				this.offset = offset;
				this.material = material;
				this.columnIndex = 0;
				this.position = Vector2.Zero;
			}

			public void Reset()
			{
				totalFrames = 0;
				position = Vector2.Zero;
				newColumns.Clear();
				columns.Clear();
				columnIndex = 0;
				// A single full-width span at height 0 lets the first row start at y 0.
				columns.Add(new ColumnHeights { position = 0, next = width, height = 0 });
			}

			public void FitAABBIn(ref AABB spriteAABB, int spriteWidth)
			{
				float yLimit = 0;
				// Overflowing the right edge starts a new row: the cursor returns to x 0, the
				// current row's spans become the previous row, and the box shifts by the same
				// amount as the cursor.
				if (spriteAABB.maxX > width)
				{
					spriteAABB = spriteAABB - position;
					position.X = 0;
					columnIndex = 0;
					columns.Clear();
					columns.AddRange(newColumns);
					newColumns.Clear();
					yLimit = GetYLimit(spriteWidth);
					position.Y = yLimit;
					spriteAABB = spriteAABB + position;
				}
				else
				{
					yLimit = GetYLimit(spriteWidth);
				}

				// A box left of 0 is pushed right, along with the cursor.
				if(spriteAABB.minX < 0)
				{
					position.X -= spriteAABB.minX;
					spriteAABB.MoveHorizontally(-spriteAABB.minX);
				}

				// The box is then moved vertically so its top sits exactly at the height limit.
				if (spriteAABB.minY != yLimit)
				{
					var moveBy = yLimit - spriteAABB.minY;
					position.Y += moveBy;
					spriteAABB.MoveVertically(moveBy);
				}
			}

			/// <summary>
			/// Walks forward from columnIndex over the previous-row spans the sprite covers and
			/// keeps the greatest bottom. Spans [0, 101) at 50 and [101, 201) at 80, with cursor x
			/// 0 and width 120, give 80.
			/// </summary>
			public float GetYLimit(int spriteWidth)
			{
				float yLimit = 0;
				ColumnHeights columnHeights = columns[columnIndex];
				yLimit = columnHeights.height;

				while ((int)position.X + spriteWidth >= columnHeights.next && columnIndex < columns.Count - 1)
				{
					columnHeights = columns[++columnIndex];
					yLimit = Math.Max(columnHeights.height, yLimit);
				}
				return yLimit;
			}

			public void OccupySpace(int spriteWidth, int spriteHeight)
			{
				// A cursor at (100, 40) and a 30 by 20 sprite record span [100, 131) with bottom
				// 60 and move the cursor to x 131.
				newColumns.Add(new ColumnHeights { position = (int)position.X, next = (int)(position.X + spriteWidth + 1), height = (int)(position.Y + spriteHeight) });
				position.X += spriteWidth + 1;
			}
		}

		/// <summary>
		/// Per-animation settings resolved from config: angles in radians, samples and blendSamples
		/// as frame counts, meshParts as model mesh indices; duration drives sampling, while
		/// spritesheetDuration is written to the output collection.
		/// </summary>
		private class Animation
		{
			public string name;
			public string copyFrom;
			public AnimationClipData clip;
			public AnimationClipData transitionToClip;
			public AnimationClipData fadeBlendClip;
			public float fadeBlendTime;
			public float attachmentOffset;
			public ModelBone attachment;
			public ModelBone pivotBone;
			public float angleA, angleB;
			public double duration;
			public float spritesheetDuration;
			public int samples;
			public int blendSamples;
			public int framerate;
			public Vector2 pivotOffset;
			public bool reversed;
			public int[] meshParts;
		}
	}
}
