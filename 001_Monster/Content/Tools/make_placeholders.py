#!/usr/bin/env python3
# Rebuilds the placeholder effects (Effects/**.xnb) and plain textures (Textures/**, TileSets/tiles)
# that the game loads through the ContentManager. Effects can't be compiled on Linux without Wine,
# so each one is written as a MonoGame DesktopGL MGFX v10 effect with a trivial GLSL shader that
# declares the parameters the code sets: values in a "ps_uniforms_vec4" array, matrices in the
# vertex shader's "vs_uniforms_vec4", textures as samplers. The pixel shader passes its texture
# through (times the vertex colour). Run from anywhere: python3 make_placeholders.py
import os, struct, sys, zlib

ROOT = os.path.join(os.path.dirname(os.path.abspath(__file__)), "..")
sys.path.insert(0, ROOT)
from make_content import string, xnb as write_xnb  # length-prefixed strings, the XNB writer

# Parameter kinds: name -> (class, rows, columns); class 0 scalar, 1 vector, 2 matrix, 3 texture.
KINDS = {"f": (0, 1, 1), "v2": (1, 1, 2), "v3": (1, 1, 3), "v4": (1, 1, 4), "m": (2, 4, 4), "t": (3, 0, 0)}

# asset -> (parameters, output). Effects with a matrix get their own vertex shader (position times
# the matrix); the others are drawn through SpriteBatch and keep its vertex shader. The output is
# "tc" (texture times colour), "t" or "c" to suit the vertex type drawn, or a parameter's value.
# Textures take sampler slots in order; "Texture"/"SpriteTexture" take slot 0, which otherwise
# holds SpriteBatch's texture. "out" picks the slot the pixel shader shows.
WVP, MT = ("WorldViewProjection", "m"), ("MatrixTransform", "m")
EFFECTS = {
    "NearestNeighborSmoothing": ([("PixelSize", "v2"), ("InvPixelSize", "v2"), ("ScreenSize", "v2")], "tc"),
    "CRT_1": ([("PixelSize", "v2"), ("Time", "f")], "tc"),
    "CRT_2": ([("PixelSize", "v2"), ("Time", "f")], "tc"),
    "Pseudo3D": ([("CameraPosition", "v2"), ("Amount", "f")], "tc"),
    "BasicEffect": ([WVP], "c"),
    "LevelLayer": ([WVP, ("Offset", "v2"), ("Texture", "t")], "t"),
    "LevelLayerColorCorrection": ([("Hue", "f"), ("Saturation", "f"), ("Value", "f")], "tc"),
    "LevelLayerLightMask": ([WVP, ("Offset", "v2"), ("AmbientColor", "v3"), ("Texture", "t")], "t"),
    "Lighting/Shadow": ([WVP, ("Texture", "t")], "t"),
    "Lighting/LightPostprocessing": ([("LightMap", "t")], "tc"),
    "Lighting/ChamberShadowEffect": ([WVP], "c"),
    "Objects/Fog": ([MT, ("SpriteTexture", "t"), ("Time", "f")], "tc"),
    "Objects/EternalFog": ([MT, ("DitherScaler", "v2"), ("DitherOffset", "v2")], "tc"),
    "Objects/Gibs": ([], "tc"),
    "Objects/Parallax": ([("Clamps", "v4")], "tc"),
    "Objects/TreeCrown": ([WVP, ("SpriteTexture", "t")], "tc"),
    "Objects/TwitchingMeat": ([WVP, ("Texture", "t"), ("TwitchMap", "t"), ("Time", "f")], "tc"),
    "Objects/Water": ([WVP, ("Color", "v4"), ("ColorHighlight", "v4"), ("Texture", "t"), ("Time", "f")], "Color"),
    "Objects/HivePlaceGlow": ([WVP, ("Texture", "t"), ("Sine", "f")], "tc"),
    "Postprocessing/LUT": ([("LUTTexture", "t"), ("DitherTexture", "t"), ("DitherScaler", "v2"), ("DitherOffset", "v2")], "tc"),
    "Postprocessing/Hurt": ([("Level", "f"), ("Color", "v3"), ("Dead", "f")], "tc"),
    "Postprocessing/Cells": ([("Cells", "v2", 8), ("Ratio", "f"), ("InitColor", "f")], "tc"),
    "Postprocessing/CellsPost": ([("Level", "f"), ("Ratio", "f"), ("Animation", "f"), ("VoronoiTexture", "t")], "tc"),
    "Postprocessing/BloomFog": ([("InvTexel", "v2")], "tc"),
    # BloomFog.cs binds fog, light and screen to slots 1-3 and draws the bloom through slot 0.
    "Postprocessing/BloomFogPost": ([("FogTexture", "t"), ("LightTexture", "t"), ("ScreenTexture", "t")], "tc", 3),
    "Postprocessing/Impersonation": ([("Level", "f"), ("Position", "v2"), ("Distance", "f"), ("ScreenScaler", "v2")], "tc"),
    "Postprocessing/FadeOut": ([("Level", "f")], "tc"),
    "Postprocessing/Birth": ([("Level", "f"), ("Position", "v2"), ("ScreenScaler", "v2")], "tc"),
    "Enemies/MonsterTransformation": ([("Texture", "t"), ("MorphTexture", "t"), ("Progress", "f"), ("Time", "f")], "tc"),
    "Enemies/MultichannelVariant": ([WVP, ("Texture", "t"), ("Variant", "t")], "tc"),
}

HEAD = "#ifdef GL_ES\nprecision mediump float;\nprecision mediump int;\n#endif\n"
VARY = "varying vec4 vFrontColor;\nvarying vec4 vTexCoord0;\n"
VS = (HEAD + "uniform vec4 vs_uniforms_vec4[4];\nuniform vec4 posFixup;\nattribute vec4 vs_v0;\nattribute vec4 vs_v1;\n"
      "attribute vec4 vs_v2;\n" + VARY + "void main()\n{\n"
      "\tgl_Position = vec4(dot(vs_v0, vs_uniforms_vec4[0]), dot(vs_v0, vs_uniforms_vec4[1]), "
      "dot(vs_v0, vs_uniforms_vec4[2]), dot(vs_v0, vs_uniforms_vec4[3]));\n"
      "\tvFrontColor = vs_v1;\n\tvTexCoord0 = vs_v2;\n"
      "\tgl_Position.y = gl_Position.y * posFixup.y;\n\tgl_Position.xy += posFixup.zw * gl_Position.ww;\n"
      "\tgl_Position.z = gl_Position.z * 2.0 - gl_Position.w;\n}\n")


def xnb(path, reader, payload):
    write_xnb(os.path.join(ROOT, path + ".xnb"), [reader], payload)


def parameter(name, kind, count=0):
    cls, rows, cols = KINDS[kind]
    out = bytes([cls, 7 if cls == 3 else 3]) + string(name) + string("") + struct.pack("<i", 0) + bytes([rows, cols])
    if count:
        return out + struct.pack("<i", count) + b"".join(parameter("", kind) for _ in range(count)) + struct.pack("<i", 0)
    return out + struct.pack("<ii", 0, 0) + (b"" if cls == 3 else b"\0" * 4 * rows * cols)


def shader(vertex, glsl, samplers=b"", cbuffers=(), attributes=b""):
    code = glsl.encode("ascii")
    return (bytes([vertex]) + struct.pack("<i", len(code)) + code + samplers + bytes([len(cbuffers), *cbuffers])
            + attributes)


def effect(params, output, out_slot=0):
    values, matrix, textures, slot, uses = [], None, [], 1, []
    for i, p in enumerate(params):
        kind = p[1]
        if kind == "m":
            matrix = i
        elif kind == "t":
            main = p[0] in ("Texture", "SpriteTexture")
            textures.append((0 if main else slot, i, p[0]))
            slot += 0 if main else 1
        else:
            values.append((i, 16 * len(uses)))
            uses += ["ps_uniforms_vec4[%d]" % (len(uses) + k) for k in range(max(1, len(p) > 2 and p[2]))]
            if p[0] == output:
                shown = "ps_uniforms_vec4[%d]" % (len(uses) - 1)
    cbuffers = b""
    vs_cb = ps_cb = None
    if values:
        ps_cb = 0
        cbuffers += string("ps_uniforms_vec4") + struct.pack("<hi", 16 * len(uses), len(values))
        cbuffers += b"".join(struct.pack("<iH", i, o) for i, o in values)
    if matrix is not None:
        vs_cb = 1 if values else 0
        cbuffers += string("vs_uniforms_vec4") + struct.pack("<hi", 64, 1) + struct.pack("<iH", matrix, 0)
    # Samplers: slot 0 is always declared (SpriteBatch binds its texture there); the others only
    # when a texture parameter fills them.
    slots = sorted({0} | {s for s, _, _ in textures})
    glsl = HEAD + "".join("uniform sampler2D ps_s%d;\n" % s for s in slots) + VARY
    if uses:
        glsl += "uniform vec4 ps_uniforms_vec4[%d];\n" % len(uses)
    colour = {"tc": "texture2D(ps_s%d, vTexCoord0.xy) * vFrontColor" % out_slot,
              "t": "texture2D(ps_s%d, vTexCoord0.xy)" % out_slot, "c": "vFrontColor"}.get(output)
    glsl += "void main()\n{\n\tvec4 c = %s;\n" % (colour or shown)
    others = [s for s in slots if s != out_slot or output not in ("tc", "t")]
    if others or uses:
        # Every uniform feeds a test the compiler can't drop, so none of them is optimised out.
        terms = ["texture2D(ps_s%d, vTexCoord0.xy)" % s for s in others] + uses
        glsl += "\tif ((%s).x == -12345.0) c.a = 0.0;\n" % " + ".join(terms)
    glsl += "\tgl_FragColor = c;\n}\n"
    samplers = bytes([len(textures)]) + b"".join(
        bytes([0, s, s, 0]) + string("ps_s%d" % s) + bytes([i]) for s, i, n in sorted(textures))
    shaders = [shader(0, glsl, samplers, [ps_cb] if ps_cb is not None else [], bytes([0]))]
    if matrix is not None:
        attributes = bytes([3]) + b"".join(string("vs_v%d" % u) + bytes([u, 0]) + struct.pack("<h", 0) for u in range(3))
        shaders.append(shader(1, VS, bytes([0]), [vs_cb], attributes))
    body = struct.pack("<i", (1 if values else 0) + (matrix is not None)) + cbuffers
    body += struct.pack("<i", len(shaders)) + b"".join(shaders)
    body += struct.pack("<i", len(params)) + b"".join(parameter(*p) for p in params)
    body += struct.pack("<i", 1) + string("Placeholder") + struct.pack("<i", 0) + struct.pack("<i", 1) + string("P0")
    body += struct.pack("<iii", 0, 1 if matrix is not None else -1, 0) + bytes([0, 0, 0])
    body += b"MGFX"
    key = struct.pack("<i", zlib.crc32(body) - (1 << 31))
    mgfx = b"MGFX" + bytes([10, 0]) + key + body
    return struct.pack("<i", len(mgfx)) + mgfx


def texture(path, width, height, pixel):
    # Texture2DReader: SurfaceFormat.Color (RGBA bytes, premultiplied alpha), one mip level.
    data = b"".join(bytes(pixel(x, y)) for y in range(height) for x in range(width))
    xnb(path, "Texture2DReader", struct.pack("<iIIIi", 0, width, height, 1, len(data)) + data)


def radial(size):
    def pixel(x, y):
        d = ((x + 0.5 - size / 2) ** 2 + (y + 0.5 - size / 2) ** 2) ** 0.5 / (size / 2)
        a = round(255 * max(0.0, 1.0 - d))
        return (a, a, a, a)
    return pixel


for name, spec in EFFECTS.items():
    xnb("Effects/" + name, "EffectReader", effect(*spec))

white, clear, grey = (lambda x, y: (255,) * 4), (lambda x, y: (0,) * 4), (lambda x, y: (192, 192, 192, 255))
# The sprite sheets place every sprite at 0,0 in a 16x16 cell (see make_content.py).
for sheet in ["Buttons", "Objects", "Monsters", "Particles", "Sequences", "Menu", "MenuJaw", "MenuXmas", "Touch", "Reel"]:
    texture("Textures/" + sheet, 16, 16, grey)
for name in ["Postprocessing/LUT", "Goo", "Water", "Effects/Morph", "Humans/MultichannelVariants", "Objects/HiveVeins"]:
    texture("Textures/" + name, 16, 16, white)
for name in ["System/LayerClear", "MenuJawTwitchMap", "MenuXmasWindMap", "Objects/Fog", "Objects/Rain",
             "Objects/UniformFog", "Objects/Clouds", "Objects/Snow"]:
    texture("Textures/" + name, 16, 16, clear)
# Parallax images are read by name from Textures/Parallaxes (the sky of Levels/overworld.json).
texture("Textures/Parallaxes/sky", 16, 16, grey)
texture("Textures/Postprocessing/Dither", 4, 4, lambda x, y: (128, 128, 128, 255))
texture("Textures/Lighting/Light", 64, 64, radial(64))
texture("Textures/Gradients/Radial", 64, 64, radial(64))
# Levels/../TileSets/tiles.json describes this image: 4x4 tiles of 16 pixels, a solid block (id 0),
# a back wall (id 1), the rest empty.
texture("TileSets/tiles", 64, 64, lambda x, y: (128, 128, 128, 255) if y < 16 and x < 16 else
        (64, 64, 64, 255) if y < 16 and x < 32 else (0, 0, 0, 0))
