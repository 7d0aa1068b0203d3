# Stand-in for the engine's data module, which can't be had here: it names the results'
# columns and turns one file of a group into its row of display strings.
import os
import time

COLUMNS = ['Filename', 'Folder', 'Size (KB)', 'Kind', 'Created', 'Modified', 'Match %']


def format_time(seconds):
    return time.strftime('%Y/%m/%d %H:%M', time.localtime(seconds))


def get_display_info(dupe, group):
    folder, name = os.path.split(dupe.path)
    return [
        name,
        folder,
        str(-(-dupe.size // 1024)),
        os.path.splitext(name)[1][1:],
        format_time(dupe.ctime),
        format_time(dupe.mtime),
        str(group.percentage),
    ]
