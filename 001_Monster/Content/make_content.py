#!/usr/bin/env python3
# Rebuilds the placeholder content read by the custom readers of 005_Monster/src/ContentReaders:
# General/Localization.xnb and General/LocalizationTokens.bin, the spritesheet files
# Textures/<Sheet>Sheet.xnb, the animation suites Animations/<Name>.xnb, Textures/LevelTextures.xnb and
# a small rigged model with one clip for the 3D-to-sprite converter (Models/Cube with Models/Cube.json
# for the Convert3DAnimations game mode).
# Sprite names and localization tokens are collected from 001_Monster/src and Content/**/*.json,
# so rerun it after code or content names new ones: python3 make_content.py
import glob, os, re, struct

HERE = os.path.dirname(os.path.abspath(__file__))
SRC = os.path.join(HERE, "..", "src")
SHEETS = ["Buttons", "Objects", "Monsters", "Particles", "Sequences", "Menu", "MenuJaw", "MenuXmas", "Touch", "Reel"]
SUITES = ["RegularMale", "RegularFemale", "SWATHuman", "ParkaHuman"]
# Names the code asks of a sheet without its "<Sheet>/" prefix (Mech.cs gives MechMinigun the Objects sheet).
EXTRA = {"Objects": ["mech_minigun_idle", "mech_minigun_action", "mech_minigun_action_fast"]}
FONTS = [("font_default", "Fonts/DefaultFont"), ("font_menu_large", "Fonts/DefaultFont"),
         ("font_menu_small", "Fonts/Small"), ("font_small", "Fonts/Small")]
SIZE = 16  # every placeholder sprite is a 16x16 cell at the texture's origin
# Sprites the code reads more than one frame of (ButtonGlyphs: key cap frames 0-5; MenuJaws: the
# tongue needs at least two segments; Cocoon: four pieces a stage): a row of that many cells.
FRAMES = {"Buttons/keyboard_key": 6, "MenuJaw/menu_tongue": 8, **{"Monsters/cocoon_stage_%d" % i: 4 for i in range(4)}}


def i32(v): return struct.pack("<i", v)
def f32(v): return struct.pack("<f", v)


def s7(v):
    out = b""
    while v >= 0x80:
        out += bytes([(v & 0x7F) | 0x80]); v >>= 7
    return out + bytes([v])


def string(s):
    b = s.encode("utf-8")
    return s7(len(b)) + b


def xnb(path, readers, payload, shared=b"", shared_count=0):
    # XNB for DesktopGL, uncompressed. The root object is of the first reader's type; the payload
    # names the others by type id 2, 3, ...; shared resources follow the root object.
    names = [r + ", MonsterContent" if r.startswith("Monster.") else "Microsoft.Xna.Framework.Content." + r for r in readers]
    body = s7(len(names)) + b"".join(string(n) + i32(0) for n in names) + s7(shared_count) + s7(1) + payload + shared
    data = b"XNBd" + bytes([5, 0]) + struct.pack("<I", 10 + len(body)) + body
    os.makedirs(os.path.dirname(path), exist_ok=True)
    open(path, "wb").write(data)


def sources(pattern):
    for f in glob.glob(os.path.join(SRC, "**", "*.cs"), recursive=True) + \
             glob.glob(os.path.join(HERE, "**", "*.json"), recursive=True):
        yield from re.findall(pattern, open(f, encoding="utf-8", errors="ignore").read())


def rect(cols=1):
    return f32(0) + f32(0) + f32(SIZE * cols) + f32(SIZE)


def spritesheet(arranged, irregular, sheet=""):
    # SpritesheetFile.ToBinary: arranged grids (one row of cells), then irregular lists of one frame.
    out = i32(len(arranged))
    for name in arranged:
        cols = FRAMES.get(sheet + "/" + name, 1)
        out += string(name) + f32(1) + bytes([0]) + i32(0) + i32(0) + rect(cols) + i32(cols) + i32(1)
        out += f32(1) + f32(1) + f32(0.5) + f32(0.5) + bytes([0])
    out += i32(len(irregular))
    for name in irregular:
        attachment = f32(0) + f32(0) + f32(1) + f32(0)
        out += string(name) + f32(1) + i32(1) + bytes([0]) + rect() + f32(SIZE / 2) + f32(SIZE) + attachment + bytes([1])
    return out


def pixels(count, packed):
    return struct.pack("<%dI" % count, *([packed] * count))


def localization():
    tokens = sorted(set(sources(r'LocToken\.Create\("([^"]+)"\)')) - {f for f, _ in FONTS})
    # The tokens the code formats with one parameter (TranslateFormat).
    params = {"splash_loading_audio_progress", "splash_platform_auth", "splash_platform_auth_failed",
              "popup_load_are_you_sure", "popup_save_overwrite"}
    tok = i32(len(tokens)) + i32(len(FONTS)) + i32(len(tokens) + len(FONTS))
    for i, t in enumerate(tokens + [f for f, _ in FONTS]):
        tok += string(t) + i32(i)
    os.makedirs(os.path.join(HERE, "General"), exist_ok=True)
    open(os.path.join(HERE, "General", "LocalizationTokens.bin"), "wb").write(tok)
    payload = i32(2)
    for locale, prefix in (("EN", ""), ("PL", "[PL] ")):
        payload += string(locale)
        for t in tokens:
            text = prefix + t.replace("_", " ").capitalize()
            parts = [text + " ", ""] if t in params else [text]
            payload += i32(len(parts)) + b"".join(string(p) for p in parts)
        for _, font in FONTS:
            payload += i32(1) + string(font)
        for t in tokens:
            payload += bytes([1, 0]) if t in params else bytes([0])
        payload += bytes([0]) * len(FONTS)
    xnb(os.path.join(HERE, "General", "Localization.xnb"), ["Monster.ContentReaders.LocalizationReader"], payload)


def sheets():
    for sheet in SHEETS:
        names = sorted(set(sources(r'"%s/([A-Za-z0-9_\-]+)"' % sheet)) | set(EXTRA.get(sheet, [])))
        xnb(os.path.join(HERE, "Textures", sheet + "Sheet.xnb"), ["Monster.ContentReaders.SpritesheetFileReader"],
            spritesheet(names, [], sheet))


def suites():
    names = sorted(set(sources(r'baseSprite(?:sheet)?\["([a-z_]+)"\]')) - set(EXTRA["Objects"]))
    anims = ["idle_back_arm", "idle_torso", "idle_legs"]
    sheet = spritesheet([], names + anims)
    entries = i32(len(anims)) + b"".join(string(a) + bytes([30, 0]) for a in anims)
    for suite in SUITES:
        payload = struct.pack("<hh", SIZE, SIZE) + i32(SIZE * SIZE * 4) + pixels(SIZE * SIZE, 0xFFC0C0C0)
        payload += i32(len(sheet)) + sheet + entries
        xnb(os.path.join(HERE, "Animations", suite + ".xnb"), ["Monster.ContentReaders.AnimationSuiteContentReader"], payload)


def level_textures():
    # GeneratorTextureFile.ToBinary: per "<fg|bg>_<texture>" key one LookGeneratorCacheEntry with a
    # single 16x16 texture sprite; its other sheets (13, 4 x 9 pipes, 134 platform types) are empty.
    def sheet(sprites):
        return b"".join(i32(len(l)) + b"".join(l) for l in sprites)
    empty = sheet([[], [], [], [], []])
    sprite = i32(SIZE) + i32(SIZE) + bytes([0]) + pixels(SIZE * SIZE, 0xFF808080)
    entry = sheet([[sprite], [sprite], [], [], []]) + empty * 12 + (i32(9) + empty * 9) * 4 + empty * 134
    keys = ["fg_Whitebox", "bg_Whitebox"]
    payload = i32(len(keys)) + b"".join(string(k) + entry for k in keys)
    xnb(os.path.join(HERE, "Textures", "LevelTextures.xnb"), ["Monster.ContentReaders.GeneratorTextureFileReader"], payload)


def rigged():
    # For the 3D converter: a RiggedModel (bone slots, MonoGame Model, scale) of a cube skinned to
    # "arm", a child of "RootNode"; one clip "wave" turning the arm a quarter turn; a white skin.
    # The converter game mode (Graphics3D/Model3DToSpriteConverterWorld.cs) reads Models/<name>.json (its
    # AnimationConfig list), Models/<name>, Models/<name>_texture and the clips from Models/.
    d = os.path.join(HERE, "Models")
    os.makedirs(d, exist_ok=True)
    readers = ["Monster.ContentReaders.RiggedModelContentReader", "ArrayReader`1[[System.Int32]]", "Int32Reader",
               "ModelReader", "StringReader", "VertexDeclarationReader", "VertexBufferReader", "IndexBufferReader"]
    identity = b"".join(f32(1 if i % 5 == 0 else 0) for i in range(16))
    # ModelReader: bones (name, transform), hierarchy (parent, children as index + 1), one mesh of one
    # part (vertex and index buffers as shared resources 1 and 2, no effect), root bone, no tag.
    model = struct.pack("<I", 2) + s7(5) + string("RootNode") + identity + s7(5) + string("arm") + identity
    model += bytes([0]) + struct.pack("<I", 1) + bytes([2]) + bytes([1]) + struct.pack("<I", 0)
    model += i32(1) + s7(5) + string("body") + bytes([2]) + f32(0) * 3 + f32(2) + s7(0) + i32(1)
    model += i32(0) + i32(8) + i32(0) + i32(12) + s7(0) + s7(1) + s7(2) + s7(0) + bytes([1]) + s7(0)
    corners = [(x, y, z) for x in (-1, 1) for y in (-1, 1) for z in (-1, 1)]
    vertices = b"".join(struct.pack("<8f4B4f", *c, *(v / 3 ** 0.5 for v in c), 0, 0, 1, 0, 0, 0, 1, 0, 0, 0) for c in corners)
    elements = [(0, 2, 0), (12, 2, 3), (24, 1, 2), (32, 5, 6), (36, 3, 7)]  # offset, format, usage
    declaration = i32(52) + i32(len(elements)) + b"".join(i32(o) + i32(f) + i32(u) + i32(0) for o, f, u in elements)
    faces = [(0, 1, 3, 2), (4, 6, 7, 5), (0, 4, 5, 1), (2, 3, 7, 6), (0, 2, 6, 4), (1, 5, 7, 3)]
    indices = b"".join(struct.pack("<6h", a, b, c, a, c, e) for a, b, c, e in faces)
    shared = s7(7) + declaration + struct.pack("<I", 8) + vertices + s7(8) + bytes([1]) + i32(len(indices)) + indices
    payload = s7(2) + struct.pack("<I", 2) + i32(0) + i32(1) + s7(4) + model + f32(20) * 3
    xnb(os.path.join(d, "Cube.xnb"), readers, payload, shared, 2)
    turn = [(0.0, (0, 0, 0, 1)), (1.0, (0, 0, 0.5 ** 0.5, 0.5 ** 0.5))]
    clip = string("wave") + struct.pack("<d", 1) + i32(1) + string("arm") + i32(len(turn))
    clip += b"".join(struct.pack("<d4f3f", t, *q, 0, 0, 0) for t, q in turn)
    xnb(os.path.join(d, "wave.xnb"), ["Monster.ContentReaders.SkeletalAnimationReader",
        "Monster.ContentReaders.AnimationClipDataReader"], i32(1) + s7(2) + clip)
    texture = i32(0) + struct.pack("<III", SIZE, SIZE, 1) + i32(SIZE * SIZE * 4) + pixels(SIZE * SIZE, 0xFFFFFFFF)
    xnb(os.path.join(d, "Cube_texture.xnb"), ["Texture2DReader"], texture)
    open(os.path.join(d, "Cube.json"), "w").write('[{"name": "wave", "assetA": "wave", "framerate": 4}]\n')


if __name__ == "__main__":
    localization()
    sheets()
    suites()
    level_textures()
    rigged()
