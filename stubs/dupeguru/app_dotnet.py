# Stand-in for the engine's app module, which can't be had here. DupeGuru keeps the results and
# the ignore list, loads and saves them as XML in the per-user data folder, and gives the display
# rows that the data module computes.
import os
import xml.etree.ElementTree as ET
from types import SimpleNamespace

from . import data

RESULTS = 'last_results.xml'
IGNORE_LIST = 'ignore_list.xml'


class DupeGuru:
    def __init__(self, data, appdata):
        self.data = data
        self.appdata = appdata
        self.groups = []
        self.ignore_list = []

    def _read(self, name):
        path = os.path.join(self.appdata, name)
        return ET.parse(path).getroot() if os.path.exists(path) else ET.Element(name)

    def _write(self, root, name):
        os.makedirs(self.appdata, exist_ok=True)
        ET.ElementTree(root).write(os.path.join(self.appdata, name), encoding='utf-8')

    def load(self):
        self.groups = [
            SimpleNamespace(percentage=int(g.get('percentage')), files=[
                SimpleNamespace(path=f.get('path'), size=int(f.get('size')),
                                ctime=int(f.get('ctime')), mtime=int(f.get('mtime')))
                for f in g.iter('file')])
            for g in self._read(RESULTS).iter('group')]

    def save(self):
        root = ET.Element('results')
        for group in self.groups:
            g = ET.SubElement(root, 'group', percentage=str(group.percentage))
            for f in group.files:
                ET.SubElement(g, 'file', path=f.path, size=str(f.size),
                              ctime=str(f.ctime), mtime=str(f.mtime))
        self._write(root, RESULTS)

    def load_ignore_list(self):
        self.ignore_list = [(p.get('first'), p.get('second'))
                            for p in self._read(IGNORE_LIST).iter('pair')]

    def save_ignore_list(self):
        root = ET.Element('ignore_list')
        for first, second in self.ignore_list:
            ET.SubElement(root, 'pair', first=first, second=second)
        self._write(root, IGNORE_LIST)

    def columns(self):
        return list(self.data.COLUMNS)

    def rows(self):
        return [self.data.get_display_info(f, g) for g in self.groups for f in g.files]
