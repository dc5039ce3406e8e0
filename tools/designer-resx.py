#!/usr/bin/env python3
"""Write the .resx that a WinForms InitializeComponent reads, in the plainest working form.

usage: designer-resx.py FILE.cs [CLASS] [--set KEY=VALUE]...

Reads every resources.GetObject("key") (with its cast type) and resources.GetString("key") in
CLASS's InitializeComponent (default: the first class of FILE.cs that has one) and writes
FILE.resx beside FILE.cs with one entry per key:
  texts = the key itself, accessible names/descriptions empty, images/fonts/icons null,
  an image list's ImageStream as many blank images as the code names (Images.SetKeyName), else null,
  enums and flags their WinForms defaults, TabIndex in read order, ImageIndex -1,
  Location/Size a plain column (buttons in a row below it) so every control shows, and
  $this.ClientSize / $this.Size big enough to hold it.
--set KEY=VALUE replaces one value (same type), e.g. a text that must carry a code placeholder.
ApplyResources(ctl, "name") reads the control's Text, Location, Size and TabIndex ($this: Text and ClientSize);
a control added to another (Controls.Add) is placed in its parent's column, which grows to hold it; a column
lists its controls in the reverse of their Controls.Add order (the designer adds the topmost last).
"""
import base64, os, re, struct, sys
from xml.sax.saxutils import escape, quoteattr

MSCORLIB = ', mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089'
DRAWING = ', System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a'
FORMS = ', System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089'

TYPES = {  # C# cast type -> ResX type attribute (None: plain string entry)
    'string': None, 'System.String': None,
    'bool': 'System.Boolean' + MSCORLIB, 'System.Boolean': 'System.Boolean' + MSCORLIB,
    'int': 'System.Int32' + MSCORLIB, 'System.Int32': 'System.Int32' + MSCORLIB,
    'Point': 'System.Drawing.Point' + DRAWING, 'Size': 'System.Drawing.Size' + DRAWING,
    'ContentAlignment': 'System.Drawing.ContentAlignment' + DRAWING,
    'Color': 'System.Drawing.Color' + DRAWING,
}
NULL_TYPES = {'Font', 'Image', 'Bitmap', 'Icon', 'ImageList', 'ImageListStreamer', 'Cursor', 'Object', 'object'}
BINARY = 'application/x-microsoft.net.object.binary.base64'
NULLREF = 'System.Resources.ResXNullRef' + FORMS
ENUM_DEFAULTS = {  # System.Windows.Forms enums: the property's default
    'AnchorStyles': 'Top, Left', 'DockStyle': 'None', 'ImeMode': 'NoControl',
    'RightToLeft': 'No', 'FlatStyle': 'Standard', 'PictureBoxSizeMode': 'Normal',
    'FormStartPosition': 'WindowsDefaultLocation', 'FormBorderStyle': 'Sizable',
    'ScrollBars': 'None', 'HorizontalAlignment': 'Left', 'ImageLayout': 'Tile',
    'FormWindowState': 'Normal', 'Appearance': 'Normal', 'CheckState': 'Unchecked',
}
TRUE_BOOLS = {'Enabled', 'Visible', 'TabStop', 'ControlBox', 'MaximizeBox', 'MinimizeBox',
              'ShowInTaskbar', 'UseMnemonic', 'CausesValidation'}
SIZES = {'Button': (75, 23), 'Label': (360, 48), 'LinkLabel': (360, 48)}
MARGIN, GAP = 12, 6


def method_body(text, cls):
    # Blank out comments (but not strings that hold // or /*), so only code is searched.
    text = re.sub(r'@"(?:[^"]|"")*"|"(?:\\.|[^"\\\n])*"|\'(?:\\.|[^\'\\])\'|//[^\n]*|/\*.*?\*/',
                  lambda m: m.group(0) if m.group(0)[0] in '@"\'' else ' ', text, flags=re.S)
    starts = [m for m in re.finditer(r'\bclass\s+(\w+)\s*(?::\s*([\w.]+))?', text)
              if cls in (None, m.group(1))]
    for m in starts:
        d = re.compile(r'\bvoid\s+InitializeComponent\s*\(\s*\)').search(text, m.end())
        if not d:
            continue
        j = text.find('{', d.end())
        depth, k = 0, j
        while True:
            depth += {'{': 1, '}': -1}.get(text[k], 0)
            if depth == 0:
                return m.group(1), (m.group(2) or '').split('.')[-1], text[j:k + 1]
            k += 1
    sys.exit('no InitializeComponent found for class %s' % (cls or '(any)'))


def image_stream(count, cx=16, cy=16):
    """An image list's ImageStream as BinaryFormatter data: count plain grey cx*cy images in the
    'MSFt' form (run-length coded list header and one bitmap strip, no mask) that Mono's
    ImageListStreamer reads. Mono's resgen writes them again through its own writer, whose mask
    leaves them transparent: the list holds its images, blank."""
    def lps(text):  # length-prefixed string
        b, n, out = text.encode(), len(text.encode()), b''
        while True:
            c, n = n & 0x7f, n >> 7
            out += bytes([c | (0x80 if n else 0)])
            if not n:
                return out + b
    w, row = cx * count, (cx * count * 3 + 3) & ~3
    pixels = (b'\x80' * w * 3).ljust(row, b'\0') * cy
    strip = struct.pack('<2sIHHI', b'BM', 54 + len(pixels), 0, 0, 54) + \
        struct.pack('<IiiHHIIiiII', 40, w, cy, 1, 24, 0, 0, 2835, 2835, 0, 0) + pixels
    plain = b'IL\x01\x01' + struct.pack('<HHHHHIH4h', count, count, count, cx, cy, 0xFF000000, 0, -1, -1, -1, -1) + strip
    coded, i = bytearray(b'MSFt'), 0
    while i < len(plain):
        j = i
        while j < len(plain) and j - i < 255 and plain[j] == plain[i]:
            j += 1
        coded += bytes([j - i, plain[i]])
        i = j
    data = struct.pack('<BiiII', 0, 1, -1, 1, 0) + struct.pack('<Bi', 12, 2) + \
        lps('System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089') + \
        struct.pack('<Bi', 5, 1) + lps('System.Windows.Forms.ImageListStreamer') + struct.pack('<i', 1) + lps('Data') + \
        bytes([7, 2]) + struct.pack('<i', 2) + struct.pack('<Bi', 9, 3) + \
        struct.pack('<BiiB', 15, 3, len(coded), 2) + bytes(coded) + bytes([11])
    return base64.b64encode(data).decode()


def main(argv):
    args, sets = [], {}
    while argv:
        a = argv.pop(0)
        if a == '--set':
            k, v = argv.pop(0).split('=', 1)
            sets[k] = v
        else:
            args.append(a)
    path, cls = args[0], (args[1] if len(args) > 1 else None)
    cls, base, body = method_body(open(path, encoding='utf-8-sig').read(), cls)
    kinds = {n: t.split('.')[-1] for n, t in re.findall(r'this\.(\w+)\s*=\s*new\s+([\w.]+)\s*\(', body)}
    kinds['$this'] = base
    reads = []  # (key, short cast type) in read order, each key once
    for cast, how, key in re.findall(
            r'(?:\(\s*\(\s*([\w.]+)\s*\)\s*\(\s*)?\w+\s*\.\s*(GetObject|GetString)\s*\(\s*"([^"]+)"', body):
        if key not in [k for k, _ in reads]:
            reads.append((key, 'string' if how == 'GetString' else (cast or 'object').split('.')[-1]))
    for name in re.findall(r'ApplyResources\s*\(\s*this(?:\.\w+)?\s*,\s*"([^"]+)"', body):
        props = [('Text', 'string'), ('ClientSize', 'Size')] if name == '$this' else \
            [('Location', 'Point'), ('Size', 'Size'), ('TabIndex', 'int'), ('Text', 'string')]
        reads += [(name + '.' + prop, cast) for prop, cast in props if name + '.' + prop not in [k for k, _ in reads]]
    parent = {c: p for p, c in re.findall(r'this\.(\w+)\.Controls\.Add\s*\(\s*this\.(\w+)\s*\)', body)}
    added = re.findall(r'this(?:\.\w+)?\.Controls\.Add\s*\(\s*this\.(\w+)\s*\)', body)

    # Layout: every control that reads a Location or Size, in read order; buttons in a row below.
    ctls = []
    for key, _ in reads:
        ctl, prop = key.rsplit('.', 1)
        if ctl != '$this' and prop in ('Location', 'Size') and ctl not in ctls:
            ctls.append(ctl)
    def column(owner):  # places owner's controls in a column, buttons in a row below; its size
        place_, y, x, row_h = {}, MARGIN + (12 if owner else 0), MARGIN, 0
        mine = [c for c in ctls if parent.get(c) == owner]
        if all(c in added for c in mine):  # the designer adds the topmost last: top to bottom
            mine.sort(key=lambda c: -added.index(c))
        for ctl in [c for c in mine if kinds.get(c) != 'Button']:
            w, h = column(ctl) if ctl in parent.values() else SIZES.get(kinds.get(ctl), (200, 23))
            place[ctl] = (MARGIN, y, w, h)
            y += h + GAP
        for ctl in [c for c in mine if kinds.get(c) == 'Button']:
            w, h = SIZES['Button']
            place[ctl] = (x, y, w, h)
            x, row_h = x + w + GAP, max(row_h, h + GAP)
        return (max([place[c][0] + place[c][2] for c in mine] or [0]) + MARGIN,
                max([place[c][1] + place[c][3] for c in mine] or [0]) + row_h + MARGIN)
    place = {}
    width, height = column(None)

    tab = 0
    out = []
    for key, cast in reads:
        ctl, prop = key.rsplit('.', 1)
        kind = kinds.get(ctl, '')
        rtype = TYPES.get(cast)
        if cast in ('string', 'String'):
            value = '' if prop.startswith('Accessible') else key
        elif cast == 'ImageListStreamer' and re.search(r'this\.%s\.Images\.SetKeyName' % re.escape(ctl), body):
            count = 1 + max(int(n) for n in re.findall(r'this\.%s\.Images\.SetKeyName\s*\(\s*(\d+)' % re.escape(ctl), body))
            out.append('  <data name=%s mimetype="%s">\n    <value>%s</value>\n  </data>\n' % (quoteattr(key), BINARY, image_stream(count)))
            continue
        elif cast in NULL_TYPES:
            rtype, value = NULLREF, None
        elif cast in ('bool', 'Boolean'):
            value = 'True' if prop in TRUE_BOOLS else 'False'
        elif cast in ('int', 'Int32'):
            value = {'ImageIndex': '-1'}.get(prop, '0')
            if prop == 'TabIndex':
                value, tab = str(tab), tab + 1
        elif cast == 'Point':
            value = '%d, %d' % place[ctl][:2] if prop == 'Location' and ctl in place else '0, 0'
        elif cast == 'Size':
            if ctl in place and prop == 'Size':
                value = '%d, %d' % place[ctl][2:]
            elif ctl == '$this' and prop in ('ClientSize', 'Size'):
                value = '%d, %d' % (width, height)
            else:
                value = '0, 0'
        elif cast == 'ContentAlignment':
            value = 'TopLeft' if prop == 'TextAlign' and kind in ('Label', 'LinkLabel') else \
                'MiddleLeft' if prop in ('TextAlign', 'CheckAlign') and kind in ('CheckBox', 'RadioButton') \
                else 'MiddleCenter'
        elif cast == 'Color':
            value = 'ControlText' if prop == 'ForeColor' else 'Control'
        elif cast in ENUM_DEFAULTS:
            rtype, value = 'System.Windows.Forms.' + cast + FORMS, ENUM_DEFAULTS[cast]
        else:
            sys.exit('%s: no default known for type %s; add it to the script' % (key, cast))
        value = sets.pop(key, value)
        attrs = ' type=%s' % quoteattr(rtype) if rtype else ' xml:space="preserve"'
        out.append('  <data name=%s%s>\n    %s\n  </data>\n' % (
            quoteattr(key), attrs, '<value />' if value is None else '<value>%s</value>' % escape(value)))
    if sets:
        sys.exit('--set keys not read by %s: %s' % (cls, ', '.join(sets)))

    stem = re.sub(r'\.designer$', '', os.path.splitext(path)[0], flags=re.I)  # X.Designer.cs: X.resx
    first = re.search(r'\bclass\s+(\w+)', open(path, encoding='utf-8-sig').read()).group(1)
    if cls != first:  # not the file's first class: its own X.resx, named in the project by hand
        stem = os.path.join(os.path.dirname(path), cls)
        print('note: %s is not the first class of its file; embed %s.resx under its class name, e.g.\n'
              '  <EmbeddedResource Update="%s.resx" ManifestResourceName="NAMESPACE.%s" />'
              % (cls, cls, os.path.relpath(stem), cls), file=sys.stderr)
    resx = stem + '.resx'
    with open(resx, 'w', encoding='utf-8') as f:
        f.write('<?xml version="1.0" encoding="utf-8"?>\n<root>\n'
                '  <resheader name="resmimetype">\n    <value>text/microsoft-resx</value>\n  </resheader>\n'
                '  <resheader name="version">\n    <value>2.0</value>\n  </resheader>\n'
                '  <resheader name="reader">\n    <value>System.Resources.ResXResourceReader%s</value>\n  </resheader>\n'
                '  <resheader name="writer">\n    <value>System.Resources.ResXResourceWriter%s</value>\n  </resheader>\n'
                % (FORMS, FORMS) + ''.join(out) + '</root>\n')
    print('%s: %d entries for %s' % (resx, len(out), cls))


if __name__ == '__main__':
    if len(sys.argv) < 2:
        sys.exit(__doc__)
    main(sys.argv[1:])
