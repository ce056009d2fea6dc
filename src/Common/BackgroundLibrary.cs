/*
 * Reads a manifest of named backgrounds from a resource manager and decodes each picture only when
 * its name is first requested. The indexer converts the picture into a scaled surface, stores it
 * on the shared Background entry, and returns that same entry on later lookups; unknown names give
 * null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;

namespace Darklands.Common
{
    public class BackgroundLibrary
    {
        Dictionary<string, Background> _backgrounds;
        ResourceManager picResourceManager;

        public BackgroundLibrary(ResourceManager rm)
        {
            picResourceManager = rm;
            _backgrounds = new Dictionary<string, Background>();
            StringReader sr = new StringReader((string)rm.GetObject("manifest"));

            while (!(sr.Peek() < 0))
            {
                string line = sr.ReadLine();
                // Manifest lines hold a name, a resource file name, then red, green and blue for
                // the fade colour and again for the text colour; blank lines and lines starting
                // with '#' are skipped, and a repeated name replaces the earlier entry.
                string[] s = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (s.Length == 0 || s[0].StartsWith("#"))
                    continue;

                string name = s[0];
                string filename = s[1];
                Color fadeColor = Color.FromArgb(int.Parse(s[2]), int.Parse(s[3]), int.Parse(s[4]));
                Color textColor = Color.FromArgb(int.Parse(s[5]), int.Parse(s[6]), int.Parse(s[7]));

                Background background = new Background();
                background.filename = filename;
                background.fadeColor = fadeColor;
                background.textColor = textColor;

                _backgrounds[name] = background;

            }
        }

        public Background this[string name]
        {
            get
            {
                if (!_backgrounds.ContainsKey(name))
                    return null;

                if (_backgrounds[name].surface != null)
                    return _backgrounds[name];

                PicFile pf = new PicFile();
                byte[] buf = (byte[])picResourceManager.GetObject(_backgrounds[name].filename);
                pf.Load(buf, true);
                pf.ConvertToImage();
                _backgrounds[name].surface = DLVideo.LoadScaledSurface(pf.Image, true);

                return _backgrounds[name];
            }
        }

    }
}
