#!/usr/bin/env python3
# Stand-in for the sheet-music converter the app ships under its asset directory (the real one is
# not in the repository). Converts an MEI file to MusicXML (score-partwise), stdlib only:
# title and composer, and for each staff one part with its clef, key, meter, tempo, measures,
# notes (with chords, accidentals, ties, beams and tuplets) and rests.
# Usage: convert-sheet-music.py INPUT.mei OUTPUT.xml
import os
import sys
import xml.etree.ElementTree as ET

NS = '{http://www.music-encoding.org/ns/mei}'
DIVISIONS = 48
TYPES = {'long': 'long', 'breve': 'breve', '1': 'whole', '2': 'half', '4': 'quarter', '8': 'eighth',
         '16': '16th', '32': '32nd', '64': '64th', '128': '128th'}
QUARTERS = {'long': 16, 'breve': 8, '1': 4, '2': 2, '4': 1, '8': 0.5, '16': 0.25, '32': 0.125, '64': 0.0625, '128': 0.03125}
ALTER = {'s': 1, 'f': -1, 'ss': 2, 'x': 2, 'ff': -2, 'n': 0}
ACCIDENTAL = {'s': 'sharp', 'f': 'flat', 'ss': 'double-sharp', 'x': 'double-sharp', 'ff': 'flat-flat', 'n': 'natural'}
CLEFS = {'G': 'G', 'F': 'F', 'C': 'C', 'perc': 'percussion', 'TAB': 'TAB'}


def tag(el):
    return el.tag.replace(NS, '')


def sub(parent, name, text=None, **attrs):
    el = ET.SubElement(parent, name, {k.replace('_', '-'): str(v) for k, v in attrs.items()})
    if text is not None:
        el.text = str(text)
    return el


def text_of(el):
    return ' '.join(''.join(el.itertext()).split()) if el is not None else None


def fifths(sig):
    if not sig or sig in ('0', 'mixed'):
        return 0
    return int(sig[:-1]) * (1 if sig[-1] == 's' else -1)


def duration(dur, dots, scale):
    length = QUARTERS.get(dur, 1) * (2 - 0.5 ** int(dots or 0))
    return int(round(length * DIVISIONS * scale))


class PartWriter:
    def __init__(self, root, staff_def, defaults):
        self.n = staff_def.get('n')
        self.part = sub(root, 'part', id='P' + self.n)
        self.staff_def = staff_def
        self.defaults = defaults
        self.first = True
        self.position = 0

    def measure_length(self):
        count = int(self.staff_def.get('meter.count') or self.defaults.get('meter.count') or 4)
        unit = int(self.staff_def.get('meter.unit') or self.defaults.get('meter.unit') or 4)
        return count * DIVISIONS * 4 // unit

    def add_measure(self, measure, tempo):
        m = sub(self.part, 'measure', number=measure.get('n') or str(len(self.part) + 1))
        if self.first:
            self.attributes(m)
            if tempo:
                d = sub(m, 'direction', placement='above')
                metronome = sub(sub(d, 'direction-type'), 'metronome')
                sub(metronome, 'beat-unit', TYPES.get(tempo[1], 'quarter'))
                sub(metronome, 'per-minute', tempo[0])
                sub(d, 'sound', tempo=tempo[0])
            self.first = False
        staff = next((s for s in measure if tag(s) == 'staff' and s.get('n') == self.n), None)
        layers = [l for l in staff if tag(l) == 'layer'] if staff is not None else []
        for i, layer in enumerate(layers):
            if i > 0 and self.position:
                sub(sub(m, 'backup'), 'duration', self.position)
            self.position = 0
            self.events(m, layer, layer.get('n') or str(i + 1), 1)
        if not layers:
            self.rest(m, self.measure_length(), '1', True)

    def attributes(self, m):
        a = sub(m, 'attributes')
        sub(a, 'divisions', DIVISIONS)
        k = sub(a, 'key')
        sub(k, 'fifths', fifths(self.staff_def.get('key.sig') or self.defaults.get('key.sig')))
        mode = self.staff_def.get('key.mode') or self.defaults.get('key.mode')
        if mode:
            sub(k, 'mode', mode)
        t = sub(a, 'time')
        sub(t, 'beats', self.staff_def.get('meter.count') or self.defaults.get('meter.count') or 4)
        sub(t, 'beat-type', self.staff_def.get('meter.unit') or self.defaults.get('meter.unit') or 4)
        shape = self.staff_def.get('clef.shape')
        if shape:
            c = sub(a, 'clef')
            sub(c, 'sign', CLEFS.get(shape, 'G'))
            if self.staff_def.get('clef.line'):
                sub(c, 'line', self.staff_def.get('clef.line'))

    def events(self, m, parent, voice, scale):
        for el in parent:
            name = tag(el)
            if name == 'note':
                self.note(m, el, voice, el.get('dur'), el.get('dots'), scale, False)
            elif name == 'chord':
                for i, n in enumerate(x for x in el if tag(x) == 'note'):
                    self.note(m, n, voice, el.get('dur'), el.get('dots'), scale, i > 0)
            elif name in ('rest', 'space'):
                self.rest(m, duration(el.get('dur'), el.get('dots'), scale), el.get('dur'), False, voice, el.get('dots'))
            elif name in ('mRest', 'mSpace'):
                self.rest(m, self.measure_length(), '1', True, voice)
            elif name == 'beam':
                self.events(m, el, voice, scale)
            elif name == 'tuplet':
                self.events(m, el, voice, scale * int(el.get('numbase') or 2) / int(el.get('num') or 3))

    def note(self, m, el, voice, dur, dots, scale, chord):
        dur = el.get('dur') or dur
        dots = el.get('dots') or dots
        length = duration(dur, dots, scale)
        n = sub(m, 'note')
        if chord:
            sub(n, 'chord')
        p = sub(n, 'pitch')
        sub(p, 'step', (el.get('pname') or 'c').upper())
        accid = el.get('accid') or next((a.get('accid') for a in el if tag(a) == 'accid'), None)
        alter = ALTER.get(el.get('accid.ges') or accid or '', 0)
        if alter:
            sub(p, 'alter', alter)
        sub(p, 'octave', el.get('oct') or 4)
        sub(n, 'duration', length)
        tie = el.get('tie')
        for kind in (['stop'] if tie in ('t', 'm') else []) + (['start'] if tie in ('i', 'm') else []):
            sub(n, 'tie', type=kind)
        sub(n, 'voice', voice)
        sub(n, 'type', TYPES.get(dur, 'quarter'))
        for _ in range(int(dots or 0)):
            sub(n, 'dot')
        if accid in ACCIDENTAL:
            sub(n, 'accidental', ACCIDENTAL[accid])
        if tie:
            notations = sub(n, 'notations')
            for kind in (['stop'] if tie in ('t', 'm') else []) + (['start'] if tie in ('i', 'm') else []):
                sub(notations, 'tied', type=kind)
        if not chord:
            self.position += length

    def rest(self, m, length, dur, whole_measure, voice='1', dots=None):
        n = sub(m, 'note')
        r = sub(n, 'rest')
        if whole_measure:
            r.set('measure', 'yes')
        sub(n, 'duration', length)
        sub(n, 'voice', voice)
        if not whole_measure:
            sub(n, 'type', TYPES.get(dur, 'quarter'))
            for _ in range(int(dots or 0)):
                sub(n, 'dot')
        self.position += length


def convert(src, dst):
    mei = ET.parse(src).getroot()
    # As the app's own MeiScoreConverter reads it: the translated title, else the first; the first composer with a name.
    work = mei.find(f'{NS}meiHead/{NS}workList/{NS}work')
    titles = work.findall(NS + 'title') if work is not None else []
    title = text_of(next((t for t in titles if t.get('type') == 'translated'), titles[0] if titles else None))
    composers = [text_of(c) for c in work.findall(NS + 'composer')] if work is not None else []
    composer = next((c for c in composers if c), None)
    score = mei.find(f'.//{NS}mdiv/{NS}score')
    score_def = score.find(NS + 'scoreDef')
    staff_defs = score_def.findall(f'.//{NS}staffDef')

    root = ET.Element('score-partwise', version='4.0')
    if title:
        sub(sub(root, 'work'), 'work-title', title)
    for kind, words in (('title', title), ('composer', composer)):
        if words:
            credit = sub(root, 'credit', page=1)
            sub(credit, 'credit-type', kind)
            sub(credit, 'credit-words', words)
    part_list = sub(root, 'part-list')
    for sd in staff_defs:
        name = sd.get('label') or text_of(sd.find(NS + 'label')) or 'Staff ' + sd.get('n')
        sp = sub(part_list, 'score-part', id='P' + sd.get('n'))
        sub(sp, 'part-name', name)
        sub(sub(sp, 'score-instrument', id='P' + sd.get('n') + '-I1'), 'instrument-name', name)

    tempo_el = score.find(f'.//{NS}tempo')
    bpm = (tempo_el.get('mm') or tempo_el.get('midi.bpm')) if tempo_el is not None else None
    bpm = bpm or score_def.get('midi.bpm')
    tempo = (bpm, tempo_el.get('mm.unit') if tempo_el is not None and tempo_el.get('mm') else '4') if bpm else None

    writers = [PartWriter(root, sd, score_def.attrib) for sd in staff_defs]
    for measure in score.iter(NS + 'measure'):
        for w in writers:
            w.add_measure(measure, tempo)

    os.makedirs(os.path.dirname(os.path.abspath(dst)), exist_ok=True)
    ET.ElementTree(root).write(dst, encoding='UTF-8', xml_declaration=True)


if __name__ == '__main__':
    if len(sys.argv) != 3:
        sys.exit('usage: convert-sheet-music.py INPUT.mei OUTPUT.xml')
    convert(sys.argv[1], sys.argv[2])
