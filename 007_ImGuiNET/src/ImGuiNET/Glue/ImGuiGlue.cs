using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework.Graphics;
using static ImGuiNET.ImGuiNative;

namespace ImGuiNET.Glue
{
    /// <summary>
    /// Declaration for the Dear ImGui vertex format
    /// </summary>
    public static class DrawVertDeclaration
    {
        /// <summary>
        /// Used when building vertex buffers for ImGui draw data.
        /// </summary>
        public static readonly VertexDeclaration Declaration;
        public static readonly int Size;

        static DrawVertDeclaration()
        {
            Size = Unsafe.SizeOf<ImDrawVert>();
            Declaration = new VertexDeclaration(Size,
                new VertexElement((int)Marshal.OffsetOf<ImDrawVert>("pos"), VertexElementFormat.Vector2, VertexElementUsage.Position, 0),
                new VertexElement((int)Marshal.OffsetOf<ImDrawVert>("uv"), VertexElementFormat.Vector2, VertexElementUsage.TextureCoordinate, 0),
                new VertexElement((int)Marshal.OffsetOf<ImDrawVert>("col"), VertexElementFormat.Color, VertexElementUsage.Color, 0));
        }
    }

    // popup id's seem to be global, so this is a helper class to
    // keep the global record of which ones we're using
    internal static class ImGuiIDs
    {
        /// <summary>
        /// Each popup gets its own block of 0x10000 ids, so ids from one popup cannot overlap those
        /// of another.
        /// </summary>
        public const int ERROR_POPUP = 0x00000000;
        public const int INFO_POPUP = 0x00010000;
        public const int CONTENT_MANAGER_MENU = 0x00020000;
        public const int CONTENT_MANAGER_EDIT = 0x00030000;
        public const int CONTENT_MANAGER_UPLOAD = 0x00040000;
        public const int CONTENT_MANAGER_EDIT_TAGS = 0x00050000;
    }
}
