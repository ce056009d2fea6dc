/*
 * Decodes a chunked, palette-indexed image format into a 256-entry Color palette and a
 * System.Drawing Bitmap. Load reads the whole input into buf and walks it as chunks, each a 16-bit
 * code and a 16-bit length. Palette chunks go to SetPaletteM0, image chunks go to SetImageX0, and
 * any other code throws. SetImageX0 reads the dimensions and runs the body through DecodeLZW and
 * then DecodeRLE, leaving one index byte per pixel in ImageData. ConvertToImage maps those indexes
 * through Palette into Image only after every chunk is parsed, so the order of palette and image
 * chunks does not change the colors. Palette, Width and Height persist between loads and change
 * only when the matching chunk appears.
 */
#pragma warning disable 1591, 1587, 1571

namespace Darklands.Common
{
using System;
using System.Diagnostics;
using System.Drawing;

/** \brief Parses .PIC images.
 */


/************************************************************************/
/* PicFile interface                                                    */
/************************************************************************/
///<summary> @brief Class for loading a PIC file. </summary>

    public class PicFile
    {
    // Chunk codes.
    private const int CODE_P0 = 12365;
    /// <summary>
    /// Codes are compared with the value ReadUInt16 returns for a chunk header; the error message
    /// in Load prints a code's low byte and then its high byte as characters.
    /// </summary>
    private const int CODE_X0 = 12376;

    ///<summary> @brief Set a color in the palette. </summary>
    //@{
    /////@cond INTERNAL 
    /** The set palette color method to set a color directly. */
    public void SetPaletteID(int index, Color color)
    { 
        // Indexes outside 0..255 are ignored without error. Image is not rebuilt here, so a change
        // shows in GetPixelColor at once but in Image only after ConvertToImage runs again.
        if(index >= 0 && index < 256)
        {
            Palette[index] = color; 
        }
    }
    /////@endcond
    //@}

    /// @brief Get the value of a pixel in the image.
    public int GetPixelValue(int x, int y)
    {
        // Coordinates outside the image return 0, which is also a valid palette index, so callers
        // cannot tell a miss from a real pixel by the result alone.
        int Index = 0;
        if((x >= 0) && (x < Width) && (y >= 0) && (y < Height))
        {
            // ImageData holds one palette index per pixel, row after row, so pixel (x, y) sits at
            // y * Width + x; for a 320-wide image, (10, 2) is byte 650.
            Index = ImageData.GetBuf()[(y * Width) + x];
        }
        return Index;
    }

    /// @brief Get the color for a pixel in the image.
    public Color GetPixelColor(int x, int y)
    {
        // Out-of-range pixels give Color.Transparent. Every palette color built by InitPalette or
        // SetPaletteM0 comes from the three-component Color.FromArgb and is fully opaque, so a
        // transparent result marks a miss unless SetPaletteID stored one.
        Color color = Color.Transparent;
        if((x >= 0) && (x < Width) && (y >= 0) && (y < Height))
        {
            color = Palette[GetPixelValue(x, y)];
        }
        return color;
    }


    ///<summary> @brief Load the picture file converted to using the default palette. </summary>
    ///
    /// @param Filename : Filename of the file to load.
    public bool Load(string Filename)
    {
        return Load(Filename, true);
    }

    ///<summary> @brief Load the picture file. </summary>
    ///
    /// @brief  Load a pic file.
    /// @param  Filename 
    /// @param  DoConvert Unused.
    public bool Load(string Filename, bool DoConvert)
    {
        // Returns false only when the input yields no bytes; an unknown chunk code throws instead,
        // and every pass that gets through the loop ends with ConvertToImage.
        bool retval = false;
        int Code = 0;
        int Len = 0;

        buf.LoadFromFile(Filename);

        if(buf.GetLen() > 0)
        {
            buf.ResetRead();
            // Each chunk is a 16-bit code, a 16-bit body length, then Len body bytes. The handlers
            // read the body themselves but seek back to the position they found on entry, so the
            // Seek by Len that follows is what steps past the body to the next header.
            while((buf.GetReadPos() < buf.GetLen()))
            {
                Code = buf.ReadUInt16();
                Len = buf.ReadUInt16();

                switch(Code)
                {
                    case CODE_P0:
                        SetPaletteM0(buf.GetReadPos(), Len);
                        buf.Seek(Len, 0);
                        break;
                    case CODE_X0:
                        SetImageX0(buf.GetReadPos(), Len);
                        buf.Seek(Len, 0);
                        Valid = true;
                        break;
                    default:
                        {
                            // The message shows the code's two bytes as characters and the code in
                            // hex; it goes to debug output and is thrown before ConvertToImage
                            // runs, so Image keeps its previous value.
                            String s = String.Format("You have found an unknown InternalData format!\nFormat ID= {0}{1} (0x{2:x4})", (char)(Code & 0xff), (char)((Code >> 8)  & 0xff), Code);
                            s = s.Replace("\n", " : ");
                            Debug.WriteLine(s + "\n");
                            throw new Exception(s);
                        }
                       
                }
            }

            // Runs once after all chunks, using whatever Palette and ImageData the chunks left;
            // with no image chunk in the input, Width, Height and ImageData come from the
            // instance's earlier state.
            ConvertToImage();
            retval = true;
        }
        return retval;
    }

    /// @brief Load a pic file.
    /// @brief Load a pic file from passed in memory
    /// @param data The pic file contents
    /// @param DoConvert Unused.
    public bool Load(byte[] data, Boolean DoConvert)
    {
        // Same chunk walk as the file overload; the two loops are copies, so a change to chunk
        // handling must be made in both. A null array throws at data.Length.
        bool retval = false;
        int Code = 0;
        int Len = 0;

        // SetLen sizes buf to the input before the copy writes into its backing array; an empty
        // array leaves the length at 0 and the method returns false.
        buf.SetLen(data.Length);
        data.CopyTo(buf.GetBuf(), 0);
        if(buf.GetLen() > 0)
        {
            buf.ResetRead();
            while((buf.GetReadPos() < buf.GetLen()))
            {
                Code = buf.ReadUInt16();
                Len = buf.ReadUInt16();

                switch(Code)
                {
                    case CODE_P0:
                        SetPaletteM0(buf.GetReadPos(), Len);
                        buf.Seek(Len, 0);
                        break;
                    case CODE_X0:
                        SetImageX0(buf.GetReadPos(), Len);
                        buf.Seek(Len, 0);
                        Valid = true;
                        break;
                    default:
                        {
                            String s = String.Format("You have found an unknown InternalData format!\nFormat ID= {0}{1} (0x{2:x4})", (char)(Code & 0xff), (char)((Code >> 8) & 0xff), Code);
                            s = s.Replace("\n", " : ");
                            Debug.WriteLine(s + "\n");
                            throw new Exception(s);
                        }
                }
            }

            ConvertToImage();
            retval = true;
        }

        return retval;
    }

    ///<summary> @brief Convert the paletted image data to a bitmap. </summary>
    public void ConvertToImage()
    {
        // A fresh Bitmap replaces Image on every call. ImageData is read sequentially from its
        // start, so it must hold at least Width * Height index bytes in row-major order; only that
        // many are consumed.
        Image = new Bitmap(Width, Height);

        ImageData.ResetRead();
        for(int n = 0; n < Height; n++)
        {
            for(int m = 0; m < Width; m++)
            {
                // Each index is a byte and Palette always has 256 entries, so the lookup cannot go
                // out of range.
                Image.SetPixel(m, n, Palette[ImageData.ReadByte()]);
            }
        }
    }

    ///<summary> @brief Initialize the palette. </summary>
    //@{
    /////@cond INTERNAL 
    private void SetPaletteM0(int StartOffset, int Len)
    {
	    int			i, j;	
	    int			OldReadPos = buf.GetReadPos();

	    // The body opens with the first and last palette index to set, both inclusive.
	    PaletteStart = buf.ReadByte();
	    PaletteEnd  = buf.ReadByte();
 
	    // All 256 entries are reset first, so any entry outside PaletteStart..PaletteEnd takes its
	    // InitPalette color rather than one left by an earlier load.
	    InitPalette();

	    j = PaletteStart;
	    // Reads PaletteEnd - PaletteStart + 1 RGB triplets; start 0 and end 255 give 256 entries,
	    // 768 bytes. If end is below start, no entry is read. Both bounds are bytes, so j stays
	    // within 0..255.
	    for (i = 0; i <= PaletteEnd - PaletteStart; i++)
	    {
		    // C# evaluates arguments left to right, so the three reads take red, green and blue in
		    // file order. Each component is multiplied by 4, mapping 0..63 to 0..252. A byte above
		    // 63 gives 256 or more, which Color.FromArgb rejects with an ArgumentException, so
		    // components must be at most 63.
		    Palette[j] = Color.FromArgb(buf.ReadByte() * 4, buf.ReadByte() * 4, buf.ReadByte() * 4);
		    j++;
	    }

	    PaletteExists = true;
	    // Returns to the body start saved on entry, so Load's Seek by Len lands on the next chunk
	    // header however many bytes were read here.
	    buf.Seek(OldReadPos, 1);
    }
    /////@endcond
    //@}

    private void InitPalette()
    {
        // Every default is opaque and every component is a multiple of 4, the same grid
        // SetPaletteM0 produces. Entries 160 to 255 hold the same colors as 32 to 127, entry for
        // entry.
        Palette[0] = Color.FromArgb(0, 0, 0);	
        Palette[1] = Color.FromArgb(0, 0, 168);
        Palette[2] = Color.FromArgb(0, 168, 0);
        Palette[3] = Color.FromArgb(0, 168, 168);
        Palette[4] = Color.FromArgb(168, 0, 0);
        Palette[5] = Color.FromArgb(168, 0, 168);	
        Palette[6] = Color.FromArgb(168, 84, 0);
        Palette[7] = Color.FromArgb(168, 168, 168);
        Palette[8] = Color.FromArgb(84, 84, 84);
        Palette[9] = Color.FromArgb(84, 84, 252);
        Palette[10] = Color.FromArgb(84, 252, 84);
        Palette[11] = Color.FromArgb(84, 252, 252);
        Palette[12] = Color.FromArgb(252, 84, 84);	
        Palette[13] = Color.FromArgb(252, 84, 252);	
        Palette[14] = Color.FromArgb(252, 252, 84);	
        Palette[15] = Color.FromArgb(252, 252, 252);	
	
	    // 16-31 red
        Palette[16] = Color.FromArgb(252, 0, 0);	
        Palette[17] = Color.FromArgb(252, 0, 0);	
        Palette[18] = Color.FromArgb(252, 0, 0);	
        Palette[19] = Color.FromArgb(252, 0, 0);	
        Palette[20] = Color.FromArgb(252, 0, 0);	
        Palette[21] = Color.FromArgb(252, 0, 0);	
        Palette[22] = Color.FromArgb(252, 0, 0);	
        Palette[23] = Color.FromArgb(252, 0, 0);	
        Palette[24] = Color.FromArgb(252, 0, 0);	
        Palette[25] = Color.FromArgb(252, 0, 0);	
        Palette[26] = Color.FromArgb(252, 0, 0);	
        Palette[27] = Color.FromArgb(252, 0, 0);	
        Palette[28] = Color.FromArgb(252, 0, 0);	
        Palette[29] = Color.FromArgb(252, 0, 0);	
        Palette[30] = Color.FromArgb(252, 0, 0);	
        Palette[31] = Color.FromArgb(252, 0, 0);	

        //  32-47 Greyscale ramp from 236 -> 32
        Palette[32] = Color.FromArgb(236, 236, 236);	
        Palette[33] = Color.FromArgb(220, 220, 220);	
        Palette[34] = Color.FromArgb(208, 208, 208);	
        Palette[35] = Color.FromArgb(192, 192, 192);	
        Palette[36] = Color.FromArgb(180, 180, 180);	
        Palette[37] = Color.FromArgb(168, 168, 168);	
        Palette[38] = Color.FromArgb(152, 152, 152);	
        Palette[39] = Color.FromArgb(140, 140, 140);	
        Palette[40] = Color.FromArgb(124, 124, 124);	
        Palette[41] = Color.FromArgb(112, 112, 112);	
        Palette[42] = Color.FromArgb(100, 100, 100);	
        Palette[43] = Color.FromArgb(84, 84, 84);	
        Palette[44] = Color.FromArgb(72, 72, 72);	
        Palette[45] = Color.FromArgb(56, 56, 56);	
        Palette[46] = Color.FromArgb(44, 44, 44);	
        Palette[47] = Color.FromArgb(32, 32, 32);	
	
        //  48-63
        Palette[48] = Color.FromArgb(252, 232, 176);	
        Palette[49] = Color.FromArgb(236, 216, 164);	
        Palette[50] = Color.FromArgb(220, 200, 152);	
        Palette[51] = Color.FromArgb(204, 184, 140);	
        Palette[52] = Color.FromArgb(188, 168, 128);	
        Palette[53] = Color.FromArgb(172, 156, 116);	
        Palette[54] = Color.FromArgb(160, 140, 104);	
        Palette[55] = Color.FromArgb(144, 128, 92);	
        Palette[56] = Color.FromArgb(128, 112, 84);	
        Palette[57] = Color.FromArgb(112, 100, 72);	
        Palette[58] = Color.FromArgb(96, 84, 60);	
        Palette[59] = Color.FromArgb(252, 228, 216);	
        Palette[60] = Color.FromArgb(248, 224, 212);	
        Palette[61] = Color.FromArgb(244, 220, 208);	
        Palette[62] = Color.FromArgb(240, 216, 204);	
        Palette[63] = Color.FromArgb(236, 212, 200);	
	
        //  64-77
        Palette[64] = Color.FromArgb(200, 148, 148);	
        Palette[65] = Color.FromArgb(84, 84, 84);	
        Palette[66] = Color.FromArgb(236, 236, 236);	
        Palette[67] = Color.FromArgb(220, 220, 220);	
        Palette[68] = Color.FromArgb(208, 208, 208);	
        Palette[69] = Color.FromArgb(192, 192, 192);	
        Palette[70] = Color.FromArgb(180, 180, 180);	
        Palette[71] = Color.FromArgb(168, 168, 168);	
        Palette[72] = Color.FromArgb(152, 152, 152);	
        Palette[73] = Color.FromArgb(140, 140, 140);	
        Palette[74] = Color.FromArgb(124, 124, 124);	
        Palette[75] = Color.FromArgb(112, 112, 112);	
        Palette[76] = Color.FromArgb(100, 100, 100);	
        Palette[77] = Color.FromArgb(72, 72, 72);	

        //  78-127
        Palette[78] = Color.FromArgb(220, 200, 152);	
        Palette[79] = Color.FromArgb(204, 184, 140);	
        Palette[80] = Color.FromArgb(188, 168, 128);	
        Palette[81] = Color.FromArgb(172, 156, 116);	
        Palette[82] = Color.FromArgb(160, 140, 104);	
        Palette[83] = Color.FromArgb(144, 128, 92);	
        Palette[84] = Color.FromArgb(128, 112, 84);	
        Palette[85] = Color.FromArgb(112, 100, 72);	
        Palette[86] = Color.FromArgb(252, 228, 216);	
        Palette[87] = Color.FromArgb(248, 224, 212);	
        Palette[88] = Color.FromArgb(244, 220, 208);	
        Palette[89] = Color.FromArgb(240, 216, 204);	
        Palette[90] = Color.FromArgb(236, 212, 200);	
        Palette[91] = Color.FromArgb(200, 148, 148);	
        Palette[92] = Color.FromArgb(188, 132, 132);	
        Palette[93] = Color.FromArgb(180, 120, 120);	
        Palette[94] = Color.FromArgb(168, 108, 108);	
        Palette[95] = Color.FromArgb(160, 100, 100);	
        Palette[96] = Color.FromArgb(152, 88, 88);	
        Palette[97] = Color.FromArgb(140, 76, 76);	
        Palette[98] = Color.FromArgb(132, 68, 68);	
        Palette[99] = Color.FromArgb(124, 60, 60);	
        Palette[100] = Color.FromArgb(112, 52, 52);	
        Palette[101] = Color.FromArgb(104, 44, 44);	
        Palette[102] = Color.FromArgb(92, 36, 36);	
        Palette[103] = Color.FromArgb(160, 100, 60);	
        Palette[104] = Color.FromArgb(144, 92, 52);	
        Palette[105] = Color.FromArgb(136, 88, 48);	
        Palette[106] = Color.FromArgb(216, 192, 184);	
        Palette[107] = Color.FromArgb(200, 176, 168);	
        Palette[108] = Color.FromArgb(180, 160, 156);	
        Palette[109] = Color.FromArgb(164, 144, 140);	
        Palette[110] = Color.FromArgb(144, 128, 124);	
        Palette[111] = Color.FromArgb(128, 112, 108);	
        Palette[112] = Color.FromArgb(108, 96, 92);	
        Palette[113] = Color.FromArgb(92, 80, 80);	
        Palette[114] = Color.FromArgb(164, 144, 144);	
        Palette[115] = Color.FromArgb(140, 124, 84);	
        Palette[116] = Color.FromArgb(176, 160, 148);	
        Palette[117] = Color.FromArgb(224, 200, 184);	
        Palette[118] = Color.FromArgb(212, 184, 164);	
        Palette[119] = Color.FromArgb(200, 168, 148);	
        Palette[120] = Color.FromArgb(188, 156, 136);	
        Palette[121] = Color.FromArgb(176, 144, 120);	
        Palette[122] = Color.FromArgb(164, 128, 104);	
        Palette[123] = Color.FromArgb(152, 116, 92);	
        Palette[124] = Color.FromArgb(140, 104, 80);	
        Palette[125] = Color.FromArgb(128, 92, 68);	
        Palette[126] = Color.FromArgb(104, 72, 48);	
        Palette[127] = Color.FromArgb(252, 228, 216);	

        //  128-138
        Palette[128] = Color.FromArgb(164, 144, 144);	
        Palette[129] = Color.FromArgb(180, 112, 68);	
        Palette[130] = Color.FromArgb(156, 96, 56);	
        Palette[131] = Color.FromArgb(144, 92, 52);	
        Palette[132] = Color.FromArgb(116, 76, 40);	
        Palette[133] = Color.FromArgb(92, 64, 32);	
        Palette[134] = Color.FromArgb(84, 60, 28);	
        Palette[135] = Color.FromArgb(72, 56, 24);	
        Palette[136] = Color.FromArgb(56, 44, 20);	
        Palette[137] = Color.FromArgb(40, 32, 12);	
        Palette[138] = Color.FromArgb(116, 116, 116);	

        //  139-255
        Palette[139] = Color.FromArgb(88, 0, 0);	
        Palette[140] = Color.FromArgb(252, 184, 184);	
        Palette[141] = Color.FromArgb(252, 156, 96);	
        Palette[142] = Color.FromArgb(208, 128, 80);	
        Palette[143] = Color.FromArgb(144, 92, 52);	
        Palette[144] = Color.FromArgb(108, 72, 36);	
        Palette[145] = Color.FromArgb(92, 64, 32);	
        Palette[146] = Color.FromArgb(132, 0, 0);	
        Palette[147] = Color.FromArgb(0, 92, 156);	
        Palette[148] = Color.FromArgb(0, 64, 112);	
        Palette[149] = Color.FromArgb(64, 64, 252);	
        Palette[150] = Color.FromArgb(32, 36, 252);	
        Palette[151] = Color.FromArgb(0, 4, 252);	
        Palette[152] = Color.FromArgb(0, 4, 228);	
        Palette[153] = Color.FromArgb(0, 4, 204);	
        Palette[154] = Color.FromArgb(0, 0, 180);	
        Palette[155] = Color.FromArgb(0, 0, 156);	
        Palette[156] = Color.FromArgb(0, 0, 132);	
        Palette[157] = Color.FromArgb(0, 0, 112);	
        Palette[158] = Color.FromArgb(0, 0, 88 );	
        Palette[159] = Color.FromArgb(0, 0, 64);	
        Palette[160] = Color.FromArgb(236, 236, 236);	
        Palette[161] = Color.FromArgb(220, 220, 220);	
        Palette[162] = Color.FromArgb(208, 208, 208);	
        Palette[163] = Color.FromArgb(192, 192, 192);	
        Palette[164] = Color.FromArgb(180, 180, 180);	
        Palette[165] = Color.FromArgb(168, 168, 168);	
        Palette[166] = Color.FromArgb(152, 152, 152);	
        Palette[167] = Color.FromArgb(140, 140, 140);	
        Palette[168] = Color.FromArgb(124, 124, 124);	
        Palette[169] = Color.FromArgb(112, 112, 112);	
        Palette[170] = Color.FromArgb(100, 100, 100);	
        Palette[171] = Color.FromArgb(84, 84, 84);	
        Palette[172] = Color.FromArgb(72, 72, 72);	
        Palette[173] = Color.FromArgb(56, 56, 56);	
        Palette[174] = Color.FromArgb(44, 44, 44);	
        Palette[175] = Color.FromArgb(32, 32, 32);	
        Palette[176] = Color.FromArgb(252, 232, 176);	
        Palette[177] = Color.FromArgb(236, 216, 164);	
        Palette[178] = Color.FromArgb(220, 200, 152);	
        Palette[179] = Color.FromArgb(204, 184, 140);	
        Palette[180] = Color.FromArgb(188, 168, 128);	
        Palette[181] = Color.FromArgb(172, 156, 116);	
        Palette[182] = Color.FromArgb(160, 140, 104);	
        Palette[183] = Color.FromArgb(144, 128, 92);	
        Palette[184] = Color.FromArgb(128, 112, 84);	
        Palette[185] = Color.FromArgb(112, 100, 72);	
        Palette[186] = Color.FromArgb(96, 84, 60);	
        Palette[187] = Color.FromArgb(252, 228, 216);	
        Palette[188] = Color.FromArgb(248, 224, 212);	
        Palette[189] = Color.FromArgb(244, 220, 208);	
        Palette[190] = Color.FromArgb(240, 216, 204);	
        Palette[191] = Color.FromArgb(236, 212, 200);	
        Palette[192] = Color.FromArgb(200, 148, 148);	
        Palette[193] = Color.FromArgb(84, 84, 84);	
        Palette[194] = Color.FromArgb(236, 236, 236);	
        Palette[195] = Color.FromArgb(220, 220, 220);	
        Palette[196] = Color.FromArgb(208, 208, 208);	
        Palette[197] = Color.FromArgb(192, 192, 192);	
        Palette[198] = Color.FromArgb(180, 180, 180);	
        Palette[199] = Color.FromArgb(168, 168, 168);	
        Palette[200] = Color.FromArgb(152, 152, 152);	
        Palette[201] = Color.FromArgb(140, 140, 140);	
        Palette[202] = Color.FromArgb(124, 124, 124);	
        Palette[203] = Color.FromArgb(112, 112, 112);	
        Palette[204] = Color.FromArgb(100, 100, 100);	
        Palette[205] = Color.FromArgb(72, 72, 72);	
        Palette[206] = Color.FromArgb(220, 200, 152);	
        Palette[207] = Color.FromArgb(204, 184, 140);	
        Palette[208] = Color.FromArgb(188, 168, 128);	
        Palette[209] = Color.FromArgb(172, 156, 116);	
        Palette[210] = Color.FromArgb(160, 140, 104);	
        Palette[211] = Color.FromArgb(144, 128, 92);	
        Palette[212] = Color.FromArgb(128, 112, 84);	
        Palette[213] = Color.FromArgb(112, 100, 72);	
        Palette[214] = Color.FromArgb(252, 228, 216);	
        Palette[215] = Color.FromArgb(248, 224, 212);	
        Palette[216] = Color.FromArgb(244, 220, 208);	
        Palette[217] = Color.FromArgb(240, 216, 204);	
        Palette[218] = Color.FromArgb(236, 212, 200);	
        Palette[219] = Color.FromArgb(200, 148, 148);	
        Palette[220] = Color.FromArgb(188, 132, 132);	
        Palette[221] = Color.FromArgb(180, 120, 120);	
        Palette[222] = Color.FromArgb(168, 108, 108);	
        Palette[223] = Color.FromArgb(160, 100, 100);	
        Palette[224] = Color.FromArgb(152, 88, 88);	
        Palette[225] = Color.FromArgb(140, 76, 76);	
        Palette[226] = Color.FromArgb(132, 68, 68);	
        Palette[227] = Color.FromArgb(124, 60, 60);	
        Palette[228] = Color.FromArgb(112, 52, 52);	
        Palette[229] = Color.FromArgb(104, 44, 44);	
        Palette[230] = Color.FromArgb(92, 36, 36);	
        Palette[231] = Color.FromArgb(160, 100, 60);	
        Palette[232] = Color.FromArgb(144, 92, 52);	
        Palette[233] = Color.FromArgb(136, 88, 48);	
        Palette[234] = Color.FromArgb(216, 192, 184);	
        Palette[235] = Color.FromArgb(200, 176, 168);	
        Palette[236] = Color.FromArgb(180, 160, 156);	
        Palette[237] = Color.FromArgb(164, 144, 140);	
        Palette[238] = Color.FromArgb(144, 128, 124);	
        Palette[239] = Color.FromArgb(128, 112, 108);	
        Palette[240] = Color.FromArgb(108, 96, 92);	
        Palette[241] = Color.FromArgb(92, 80, 80);	
        Palette[242] = Color.FromArgb(164, 144, 144);	
        Palette[243] = Color.FromArgb(140, 124, 84);	
        Palette[244] = Color.FromArgb(176, 160, 148);	
        Palette[245] = Color.FromArgb(224, 200, 184);	
        Palette[246] = Color.FromArgb(212, 184, 164);	
        Palette[247] = Color.FromArgb(200, 168, 148);	
        Palette[248] = Color.FromArgb(188, 156, 136);	
        Palette[249] = Color.FromArgb(176, 144, 120);	
        Palette[250] = Color.FromArgb(164, 128, 104);	
        Palette[251] = Color.FromArgb(152, 116, 92);	
        Palette[252] = Color.FromArgb(140, 104, 80);	
        Palette[253] = Color.FromArgb(128, 92, 68);	
        Palette[254] = Color.FromArgb(104, 72, 48);	
        Palette[255] = Color.FromArgb(252, 228, 216);	
    }

    ///<summary> @brief Decompress an image. </summary>
    //@{
    /////@cond INTERNAL 

    /// @brief Parse an X0 pic file.
    private void SetImageX0(int StartOffset, int Len)
    {
	    // Saved so the read position can be put back at the body start once the body is consumed,
	    // as SetPaletteM0 does.
	    int		OldReadPos = buf.GetReadPos();

	    // Four bytes are needed for width and height; a shorter body returns before touching
	    // Width, Height or ImageData.
	    if(Len < 4)
	    {
		    return;
	    }
		
	    Buf		CompressedImageData = new Buf();
	    Buf		StaggeredImageData = new Buf();
	    Buf		DecompressedImageData = new Buf();

	    // Get the metrics about the image.
        Width = buf.ReadUInt16();
	    Height = buf.ReadUInt16();

	    // Both dimensions are 16-bit values, so their product can reach 65535 * 65535, about 4.29
	    // billion, beyond int range. The check is done in long so that every later int use of
	    // Width * Height fits.
	    if((long)Width * Height > int.MaxValue)
	    {
		    throw new Exception("Invalid PIC image dimensions.");
	    }
	
	    // LZW compressed data.
	    CompressedImageData.SetLen(Len - 4);
	    
        // The chunk length counts the four dimension bytes, so the compressed stream is the
        // remaining Len - 4 bytes, taken from buf just past them.
        CompressedImageData.CopyMemory(buf, buf.GetReadPos(), CompressedImageData.GetLen());

	    // Decompress the LZW data.
	    DecodeLZW(Width, Height, CompressedImageData, StaggeredImageData);
	
	    // Decompress the RLE data.
	    DecodeRLE(Width, Height, StaggeredImageData, DecompressedImageData);

	    // ImageData is replaced only after both stages finish, so an exception from either decoder
	    // leaves the previous pixels in place, though Width and Height already hold the new
	    // values.
	    ImageData = DecompressedImageData;
	    buf.Seek(OldReadPos, 1);
    }
    /// @brief Reset the LZW decode table.
    private void SetupDecodeTable(TDecodeTable[] DecodeTable, ref UInt16 BitMask, ref UInt16 DecodeTableIndex, ref Byte BitMaskCount)
    {
	    int		i;

	    // Codes start 9 bits wide with mask 0x1ff, and the first free slot is 256 because slots
	    // 0..255 are the single-byte codes.
	    BitMaskCount = 9;
	    BitMask = 0x1ff;
	    DecodeTableIndex = 256;
	    // Next = 0xffff marks an entry with no predecessor. Each entry's PixelData is the low byte
	    // of its index, so entries 0..255 decode to their own value. The 2048 slots are the 11-bit
	    // code space that StackTop allows.
	    for(i = 0; i < 2048; i++)
	    {
		    DecodeTable[i].Next = 0xffff; 
            DecodeTable[i].PixelData = (byte)(i & 0xff);
	    }
    }

    /// @param In - data to unpack
    /// @param Out - data that we put through.
    private void DecodeLZW(int Width, int Height, Buf In, Buf Out)
    {
	    int				Pos = 0;
	    Byte			CharToOutput = 0;
	    // Each entry holds its last byte plus the code of the string it extends (Next), so a code
	    // decodes by following Next back to a root and collecting bytes from last to first.
	    TDecodeTable	[]DecodeTable  = new TDecodeTable[2048];
	    UInt16			BitMask = 0;
	    UInt16			DecodeTableIndex = 0;
	    Byte			BitMaskCount = 0;
	    int				NextByte;
	    int				OldHead;
	    int				DecodeTableHead = 0;
	    int				PrevCode = 0;
	    // Holds one decoded string in reverse; it is sized two past the table so the guard in the
	    // chain walk throws before any write past its end.
	    UInt16			[]DecodedBytesStack = new UInt16[DecodeTable.Length + 2];
	    int				DecodedBytesStackCount = 0;
	    Byte			StackTop = 11;    // as high as the bit count can go, when exceeded the table will be reset.
	    int				BitsInEncodedData;

	    // Zero-sized images return with Out untouched; DecodeRLE then writes nothing for zero
	    // pixels.
	    if(Width == 0 || Height == 0)
	    {
		    return;
	    }

	    Out.SetAlloc(Width * Height);
	    Out.SetLen(0);

	    // NextByte holds the current 16-bit little-endian word, and BitsInEncodedData counts its
	    // unconsumed bits, taken from the top. Starting at 8 of 16 marks only the high byte as
	    // unread, so the stream's first byte is read but never becomes code bits, and the first
	    // code begins at the second byte.
	    BitsInEncodedData = 8;
	    NextByte = In.ReadByte() + (In.ReadByte() << 8);

	    // Initialize the DecodeTable.
	    SetupDecodeTable(DecodeTable, ref BitMask, ref DecodeTableIndex, ref BitMaskCount);

	    // Runs until the input is exhausted and no unconsumed bits remain; no end code is
	    // recognized.
	    while(((In.GetReadPos() < In.GetLen()) || (BitsInEncodedData > 0)))
	    {
		    // Moves the unconsumed top bits down to bit 0. When they are fewer than the code
		    // width, the next word is read and its bits are placed above them, so codes are packed
		    // lowest bit first across word boundaries. For example, at 9 bits with 3 bits left,
		    // the 3 old bits plus the low 6 bits of the new word form the code, leaving 10 bits.
		    OldHead = NextByte >> (16 - BitsInEncodedData);
		    while(BitsInEncodedData < BitMaskCount)
		    {
			    NextByte = (In.ReadByte() << 0) + (In.ReadByte() << 8);
			    OldHead |= ((NextByte << BitsInEncodedData) & 0xffff);
			    BitsInEncodedData = BitsInEncodedData + 16;
		    }
		    BitsInEncodedData = BitsInEncodedData - BitMaskCount;

		    Pos = OldHead & BitMask;
		    DecodeTableHead = Pos;

		    // A code at or above the next free slot is not yet in the table. The previous code is
		    // decoded instead, and CharToOutput, the first byte of the previous string, is pushed
		    // first so it comes out last, giving the previous string plus its own first byte.
		    if(Pos >= DecodeTableIndex)
		    {
			    DecodeTableHead = DecodeTableIndex;
			    Pos = PrevCode;
			    DecodedBytesStack[DecodedBytesStackCount++] = CharToOutput;
		    }
		    
		    // Walks from the code back to its root, pushing each entry's byte; the high byte of
		    // Pos added here is dropped by the Byte cast on output. A chain longer than the stack,
		    // as a cycle in the table would make, throws instead of overrunning the array.
		    while(DecodeTable[Pos].Next != 0xffff)
		    {
			    if(DecodedBytesStackCount >= DecodedBytesStack.Length - 1)
			    {
				    throw new Exception("Invalid LZW data in PIC image.");
			    }
			    DecodedBytesStack[DecodedBytesStackCount++] = (UInt16)((Pos & 0xff00) + DecodeTable[Pos].PixelData);
			    Pos = DecodeTable[Pos].Next;
		    }
			
		    // The root's byte is the first byte of the decoded string; it stays in CharToOutput
		    // for the next code's undefined-code case.
		    CharToOutput = DecodeTable[Pos].PixelData;
		    DecodedBytesStack[DecodedBytesStackCount++] = CharToOutput;
		    // Adds previous string plus this string's first byte at the next free slot. PrevCode
		    // starts at 0 and is not cleared by SetupDecodeTable.
		    DecodeTable[DecodeTableIndex].Next = (UInt16)PrevCode;
		    DecodeTable[DecodeTableIndex].PixelData = (byte)(CharToOutput & 0xff);
		    PrevCode = DecodeTableHead;
		    DecodeTableIndex++;

		    // Widens codes by one bit once the next slot no longer fits the mask. For example,
		    // after slot 511 is filled the index becomes 512, above 0x1ff, so the next code is
		    // read with 10 bits and mask 0x3ff.
		    if(DecodeTableIndex > BitMask)
		    {
			    BitMaskCount++;
			    BitMask <<= 1;
			    BitMask |= 1;
		    }

		    // After slot 2047 is filled the width would become 12, above StackTop, so the table
		    // restarts at 9-bit codes from slot 256. The reset follows purely from the count of
		    // entries added, with no clear code in the stream, and slot writes never pass 2047.
		    if(BitMaskCount > StackTop)
		    {
			    SetupDecodeTable(DecodeTable, ref BitMask, ref DecodeTableIndex, ref BitMaskCount);
		    }

           
			// Popping reverses the stack, so the string is written first byte first.
			while(DecodedBytesStackCount > 0)
		    {
			    // output the bytes
			    Out.WriteByte((Byte)DecodedBytesStack[--DecodedBytesStackCount]);
                System.Diagnostics.Debug.Assert(DecodedBytesStackCount >= 0);
            }


	    }
    }

    /// @param In - data to unpack
    /// @param Out - data that we put through.
    private void DecodeRLE(int Width, int Height, Buf In, Buf Out)
    {
	    int				RunLength;
	    int				NumPixels = Width * Height;
	    Byte			i;
	    Byte			RunData;
	    Byte			ReadData;

	    Out.SetAlloc(NumPixels);
	    Out.SetLen(0);

	    In.ResetRead();
	    RunLength = 0;
	    // RunData starts at 0, so an escape before any literal repeats 0.
	    RunData = 0;

	    // The pixel count is checked only before each token, so a run that crosses the end is
	    // written in full; ConvertToImage uses only the first Width * Height bytes.
	    while(Out.GetLen() < NumPixels)
	    {
		    ReadData = In.ReadByte();
		    // 0x90 is the escape byte, and the next byte N is a count. The byte before the escape
		    // was already written once, so N - 1 more copies of RunData follow, making N in total;
		    // for example, 41 90 05 yields five 0x41. N of 1 adds nothing. N of 0 writes one
		    // literal 0x90 and makes 0x90 the RunData for any following escape.
		    if(ReadData == 0x90)
		    {
			    RunLength = In.ReadByte();
			    RunLength--;
			    if(RunLength == -1)
			    {
				    RunData = 0x90;
				    RunLength = 1;
			    }
		    }
		    else
		    {
			    RunData = ReadData;
			    RunLength = 1;
		    }

		    // RunLength is at most 254, so the byte counter i never wraps.
		    for(i = 0; i <= RunLength - 1; i++)
		    {
			    Out.WriteByte(RunData);
		    }
	    }
    }
		
    // Decompression buffers.
    Buf			buf = new Buf();
    /// <summary>
    /// Holds one palette index per pixel once an image chunk is decoded; each image chunk replaces
    /// it with a new buffer.
    /// </summary>
    Buf			ImageData = new Buf();
		
    bool		Valid = false;
    /// <summary>
    /// Width and Height come from the image chunk header, so each is at most 65535.
    /// </summary>
    public int	Width = 0;
    public int	Height = 0;

    // Color palette stuff.
    int			PaletteStart = 0;
    /// <summary>
    /// PaletteStart and PaletteEnd keep the inclusive range of the last palette chunk; entries
    /// outside it hold InitPalette defaults.
    /// </summary>
    int			PaletteEnd = 0;
    bool		PaletteExists = false;
    /// <summary>
    /// Always 256 entries, so any byte index is in range. On a new instance with no palette chunk
    /// loaded yet, entries are default(Color), not the InitPalette colors.
    /// </summary>
    Color		[]Palette = new Color[256];	

    // Bitmap info.
    public Bitmap Image = null;

    /////@endcond
    //@}
    };
}
