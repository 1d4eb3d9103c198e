/*
 * Checks two pieces of glue without a running game. The first is that the vertex declaration
 * handed to the graphics device lays out exactly the fields of ImGui's ImDrawVert. The second is
 * that ProjectInfo writes only its persisted fields to JSON and copies itself into another
 * instance. Sample builds one fully filled ProjectInfo, and each ProjectInfo test starts from its
 * own fresh copy.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using CarrionJson;
using ImGuiNET;
using ImGuiNET.Glue;
using Microsoft.Xna.Framework.Graphics;
using PlatformAPI;
using UGCToolkit.Content;
using Xunit;

namespace Monster.Tests
{
    public class ImGuiGlueTests
    {
        [Fact]
        public void DrawVertDeclaration_MatchesImDrawVert()
        {
            var decl = DrawVertDeclaration.Declaration;
            // Size is checked against the struct's size, and the stride against Size, so any
            // change in ImDrawVert's layout fails here.
            Assert.Equal(Unsafe.SizeOf<ImDrawVert>(), DrawVertDeclaration.Size);
            Assert.Equal(DrawVertDeclaration.Size, decl.VertexStride);
            var e = decl.GetVertexElements();
            Assert.Equal(3, e.Length);
            // Each element is compared as an (offset, format, usage) tuple, with offsets taken
            // from Marshal.OffsetOf on the named struct fields, so the order pos, uv, col is fixed
            // too.
            Assert.Equal(((int)Marshal.OffsetOf<ImDrawVert>("pos"), VertexElementFormat.Vector2, VertexElementUsage.Position), (e[0].Offset, e[0].VertexElementFormat, e[0].VertexElementUsage));
            Assert.Equal(((int)Marshal.OffsetOf<ImDrawVert>("uv"), VertexElementFormat.Vector2, VertexElementUsage.TextureCoordinate), (e[1].Offset, e[1].VertexElementFormat, e[1].VertexElementUsage));
            Assert.Equal(((int)Marshal.OffsetOf<ImDrawVert>("col"), VertexElementFormat.Color, VertexElementUsage.Color), (e[2].Offset, e[2].VertexElementFormat, e[2].VertexElementUsage));
        }

        static ProjectInfo Sample() => new ProjectInfo
        {
            readOnly = true, directory = "mods/a", savePrefix = "a_saves", firstLevel = "start", id = 1234567890123UL,
            title = "A", description = "desc", visibility = ItemVisibility.Unlisted, tags = new List<string> { "x", "y" }
        };

        [Fact]
        public void ProjectInfo_JsonRoundTrip_LeavesOutRuntimeFields()
        {
            var json = new JsonSerializer().Serialize(Sample());
            Assert.DoesNotContain("readOnly", json);
            Assert.DoesNotContain("directory", json);
            var back = new JsonSerializer().Deserialize<ProjectInfo>(json);
            // readOnly and directory are left out of the JSON, so after the round trip they hold
            // their defaults, false and the empty string, while every other field comes back.
            Assert.False(back.readOnly);
            Assert.Equal("", back.directory);
            Assert.Equal(("a_saves", "start", 1234567890123UL, "A", "desc", ItemVisibility.Unlisted), (back.savePrefix, back.firstLevel, back.id, back.title, back.description, back.visibility));
            Assert.Equal(new[] { "x", "y" }, back.tags);
        }

        [Fact]
        public void CloneTo_CopiesFieldsKeepsReadOnlyAndOwnTagList()
        {
            var target = new ProjectInfo();
            var ownTags = target.tags;
            Sample().CloneTo(target);
            // CloneTo copies directory but not readOnly, and fills the target's existing tags list
            // in place: Assert.Same shows the list object is unchanged, and Assert.Equal that its
            // contents are the sample's.
            Assert.False(target.readOnly);
            Assert.Equal(("mods/a", "a_saves", "start", 1234567890123UL, "A", "desc", ItemVisibility.Unlisted), (target.directory, target.savePrefix, target.firstLevel, target.id, target.title, target.description, target.visibility));
            Assert.Same(ownTags, target.tags);
            Assert.Equal(new[] { "x", "y" }, target.tags);
        }
    }
}
