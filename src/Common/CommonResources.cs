/*
 * Static holder for resources shared across the game, filled by LoadCommonResources: the
 * background library, a table of illuminated capital letters cut from one sprite sheet, and the
 * cities added to the world's place list. LoadCommonResources must run before background or
 * illuminated are read, since both stay null until then. It also needs GlobalState.world to exist,
 * because LoadCities adds to its places.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Resources;

using SdlDotNet.Graphics;
using System.Drawing;

namespace Darklands.Common
{
    public static class CommonResources
    {

        public static BackgroundLibrary background;
        public static Dictionary<char, Surface> illuminated;

        public static void LoadCommonResources()
        {

            // IgnoreCase lets the library and its indexer fetch resources by names whose case
            // differs from the stored resource names.
            background = new BackgroundLibrary(new ResourceManager("Darklands.Common.Graphics.Pics.Background", typeof(CommonResources).Assembly) { IgnoreCase = true });
            illuminated = new Dictionary<char, Surface>();
            LoadIlluminated();
            LoadCities();
        }

        public static void LoadCities()
        {
            ResourceManager mapManager = new ResourceManager("Darklands.Common.Data.Map", typeof(CommonResources).Assembly);
            mapManager.IgnoreCase = true;
            byte[] ctyBuffer = (byte[])mapManager.GetObject("DARKLAND_CTY");
            byte[] dscBuffer = (byte[])mapManager.GetObject("DARKLAND_DSC");

            CityFileBase cityFileBase = new CityFileBase();
            cityFileBase.Load(ctyBuffer);
            cityFileBase.LoadDescriptions(dscBuffer);

            foreach (City c in cityFileBase.cities)
                GlobalState.world.places.Add(c);
        }

        public static void LoadIlluminated()
        {
            const int IW = 40;
            const int IH = 40;
            const int MARGIN = 2;
            const int PER_ROW = 15;
            const int INITIAL_MARGIN = 0;
            ResourceManager uiManager = new ResourceManager("Darklands.Common.Graphics.Pics.UI", typeof(CommonResources).Assembly);
            uiManager.IgnoreCase = true;
            PicFile pf = new PicFile();
            byte[] buf = (byte[])uiManager.GetObject("ILLMCAPS");

            pf.Load(buf, true);
            pf.ConvertToImage();


            Surface letters = DLVideo.LoadScaledSurface(pf.Image, true);

            // Letters sit in rows of 15 tiles, each 40 by 40, with a 2-pixel gap. For 'Q', offset
            // 16 gives row 1, column 1, so its tile is cut from (42, 42).
            for (char begin = 'A'; begin <= 'Z'; begin++)
            {
                // The offsets run from 0 for 'A' to 25 for 'Z'.
                int currentOffset = begin - 'A';
                int currentRow = currentOffset / PER_ROW;
                int currentCol = currentOffset % PER_ROW;

                Surface letter = new Surface(IW, IH);

                letter.Blit(letters, Point.Empty,
                    new Rectangle(INITIAL_MARGIN + (IW + MARGIN) * currentCol, INITIAL_MARGIN + (IH + MARGIN) * currentRow, IW, IH));

                illuminated[begin] = letter;

            }
        }


    }
}
