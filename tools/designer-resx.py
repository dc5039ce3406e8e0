#!/usr/bin/env python3
"""Write the .resx that a WinForms InitializeComponent reads, in the plainest working form.

usage: designer-resx.py FILE.cs [CLASS] [--set KEY=VALUE]...

Reads every resources.GetObject("key") (with its cast type) and resources.GetString("key") in
CLASS's InitializeComponent (default: the first class of FILE.cs that has one) and writes
FILE.resx beside FILE.cs with one entry per key:
  texts = the key itself, accessible names/descriptions empty, images/fonts/icons null,
  enums and flags their WinForms defaults, TabIndex in read order, ImageIndex -1,
  Location/Size a plain column (buttons in a row below it) so every control shows, and
  $this.ClientSize / $this.Size big enough to hold it.
--set KEY=VALUE replaces one value (same type), e.g. a text that must carry a code placeholder.
ApplyResources(this.ctl, "ctl") reads the control's Text (where it has one), Location and Size; a
container (this.box.Controls.Add) holds its controls in a column and is as big as they need.
"""
import os, re, sys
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
NULL_TYPES = {'Font', 'Image', 'Bitmap', 'Icon', 'ImageList', 'Cursor', 'Object', 'object'}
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
SIZES = {'Button': (75, 23), 'Label': (360, 48), 'LinkLabel': (360, 48), 'TrackBar': (200, 45),
         'ListView': (360, 100), 'CheckBox': (300, 23), 'PictureBox': (32, 32)}
TEXT_KINDS = {'Label', 'LinkLabel', 'CheckBox', 'RadioButton', 'Button', 'GroupBox'}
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
    parents = {c: p for p, c in re.findall(r'this\.(\w+)\.Controls\.Add\(\s*this\.(\w+)\s*\)', body)}
    reads = []  # (key, short cast type) in read order, each key once
    for cast, how, key, applied in re.findall(
            r'(?:\(\s*\(\s*([\w.]+)\s*\)\s*\(\s*)?\w+\s*\.\s*(?:(GetObject|GetString)\s*\(\s*"([^"]+)"'
            r'|ApplyResources\s*\(\s*this(?:\.\w+)?\s*,\s*"([^"]+)")', body):
        keys = [(key, 'string' if how == 'GetString' else (cast or 'object').split('.')[-1])] if key else \
            [(applied + '.Text', 'string')] * (kinds.get(applied) in TEXT_KINDS) + \
            [(applied + '.Location', 'Point'), (applied + '.Size', 'Size')] * (applied != '$this')
        reads.extend(k for k in keys if k[0] not in [r for r, _ in reads])

    # Layout: every control that reads a Location or Size, in read order; buttons in a row below.
    ctls = []
    for key, _ in reads:
        ctl, prop = key.rsplit('.', 1)
        if ctl != '$this' and prop in ('Location', 'Size') and ctl not in ctls:
            ctls.append(ctl)
    place, y, x, row_h = {}, MARGIN, MARGIN, 0

    def size(ctl):  # a container's size holds its own controls, placed in a column
        inner = [c for c in ctls if parents.get(c) == ctl]
        if not inner:
            return SIZES.get(kinds.get(ctl), (200, 23))
        cy, cw = 2 * MARGIN, 0
        for c in inner:
            w, h = size(c)
            place[c] = (MARGIN, cy, w, h)
            cy, cw = cy + h + GAP, max(cw, w)
        return cw + 2 * MARGIN, cy + MARGIN
    for ctl in [c for c in ctls if kinds.get(c) != 'Button' and c not in parents]:
        w, h = size(ctl)
        place[ctl] = (MARGIN, y, w, h)
        y += h + GAP
    for ctl in [c for c in ctls if kinds.get(c) == 'Button' and c not in parents]:
        w, h = SIZES['Button']
        place[ctl] = (x, y, w, h)
        x, row_h = x + w + GAP, max(row_h, h + GAP)
    y += row_h
    top = [v for c, v in place.items() if c not in parents]
    width = max([px + w for px, _, w, _ in top] or [0]) + MARGIN
    height = max([py + h for _, py, _, h in top] or [0]) + MARGIN

    tab = 0
    out = []
    for key, cast in reads:
        ctl, prop = key.rsplit('.', 1)
        kind = kinds.get(ctl, '')
        rtype = TYPES.get(cast)
        if cast in ('string', 'String'):
            value = '' if prop.startswith('Accessible') else key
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

    resx = os.path.splitext(path)[0] + '.resx'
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
