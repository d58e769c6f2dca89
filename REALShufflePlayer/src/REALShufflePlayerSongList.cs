using System;
using System.Collections.Generic;

namespace REAL_Shuffle_Player
{
    /// <summary>
    /// One song of a playlist file (.rsp), in the column order of the lists: title, artist,
    /// duration (mm:ss), album, bitrate and the full path.
    /// </summary>
    [Serializable]
    public class REALShufflePlayerSong
    {
        public string title;
        public string artist;
        public string duration;
        public string album;
        public string bitrate;
        public string path;

        public REALShufflePlayerSong(string title, string artist, string duration, string album, string bitrate, string path)
        {
            this.title = title;
            this.artist = artist;
            this.duration = duration;
            this.album = album;
            this.bitrate = bitrate;
            this.path = path;
        }
    }

    /// <summary>
    /// The songs of one playlist file, with the song to resume (lastPath, lastFloat) and whether
    /// it is the playing or the played half of a folder playlist or a named playlist.
    /// </summary>
    [Serializable]
    public class REALShufflePlayerSongList : List<REALShufflePlayerSong>
    {
        public bool playingList;
        public bool isFolderPlaylist;
        public string folderPath;
        public string lastPath;
        public float lastFloat;

        public REALShufflePlayerSongList(bool isFolderPlaylist, string lastPath, float lastFloat)
        {
            this.isFolderPlaylist = isFolderPlaylist;
            this.lastPath = lastPath;
            this.lastFloat = lastFloat;
        }

        /// <summary>
        /// With skipDuplicates set, a song whose path is already in the list is not added again.
        /// </summary>
        public void Add(REALShufflePlayerSong song, bool skipDuplicates)
        {
            if (skipDuplicates && ContainsPath(song.path))
            {
                return;
            }
            Add(song);
        }

        public bool ContainsPath(string path)
        {
            return Exists(song => song.path == path);
        }
    }
}
