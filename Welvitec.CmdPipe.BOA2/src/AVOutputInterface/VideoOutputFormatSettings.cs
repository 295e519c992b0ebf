/*
 * Holds four enum selections and one flag, and converts them to and from a 24-byte big-endian wire
 * record and a JSON object. The record is a 4-byte length followed by one 4-byte slot per field in
 * declaration order, so the packer, the unpacker and WireByteSize must change together. Unpacking
 * accepts a record that stops after any whole field or that carries extra trailing bytes. JSON
 * stores the enum values by name.
 */
using System;
using System.Text.Json;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.VideoDefs;


namespace Welvitec.CmdPipe.BOA2.AVOutputInterface
{
  public sealed class VideoOutputFormatSettings : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
  {
    #region  ### Constructor / Attributes / Properies ###
    /// <summary>
    /// A short wire record leaves the fields it omits at these values, since UnpackWireBytes only
    /// assigns the fields it reads.
    /// </summary>
    public VideoOutputFormatSettings()
    {
      // Initialize all fields to invalid.
      vic = VIC.e_VICInvalid;
      colordepth = ColorBitDepth.e_ColorBitDepthInvalid;
      colorspace = VideoColorspace.e_CSInvalid;
      pixelformat = VideoPixelFormat.e_PFInvalid;
      ignoreEdid = false;
    }

    /// <summary>
    /// Declaration order here is also the wire order used by both codecs.
    /// </summary>
    private VIC vic;
    private ColorBitDepth colordepth;
    private VideoColorspace colorspace;
    private VideoPixelFormat pixelformat;
    private bool ignoreEdid;

    public VIC Vic
    {
      get { return vic; }
      set { vic = value; }
    }
    public ColorBitDepth Colordepth
    {
      get { return colordepth; }
      set { colordepth = value; }
    }
    public VideoColorspace Colorspace
    {
      get { return colorspace; }
      set { colorspace = value; }
    }
    public VideoPixelFormat Pixelformat
    {
      get { return pixelformat; }
      set { pixelformat = value; }
    }
    public bool IgnoreEdid
    {
      get { return ignoreEdid; }
      set { ignoreEdid = value; }
    }
    #endregion

    #region  ### Built During Code Generation ###
    /// <summary>
    /// 24 = a 4-byte length prefix + 5 fields × 4 bytes, with the boolean padded to a full slot.
    /// </summary>
    public int WireByteSize { get { return 24; } }
    public bool SizeIsConstant { get { return true; } }

    public Type ValueType() { return typeof(VideoOutputFormatSettings); }
    public Object AsValue() { return this; }

    /// <summary>
    /// Treats the whole array as the window, starting at offset 0.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      int index = 0;
      return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
    }

    /// <summary>
    /// On success __index advances by the declared length, not by the bytes actually parsed. On
    /// failure __index stays put, though fields read before the failure keep their new values.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int index = __index;
      int structSize = 0;
      bool returnValue = ((index + 4) <= __indexLimit);
      if (returnValue)
      {
        structSize = (int) ((((__wireBytes[index++] << 24) & 0xff000000)  |
                             ((__wireBytes[index++] << 16) & 0x00ff0000)  |
                             ((__wireBytes[index++] << 8)  & 0x0000ff00)  |
                             ((__wireBytes[index++]      ) & 0x000000ff)));
        // The declared length must exceed 4 and fit before __indexLimit; the limit is then
        // narrowed so field reads stop at this record's end. Example: at __index 0 with a 40-byte
        // array, a prefix of 24 sets the limit to 24, and the remaining 16 bytes are not read.
        if (structSize > 4 && __index + structSize <= __indexLimit)
        {
          __indexLimit = __index + structSize;

          // Fields are read only while 4 whole bytes remain, and stopping early is a success only
          // at exactly the record end. Example: a prefix of 12 reads vic and colordepth and
          // returns true, leaving the other three fields as they were. A prefix of 14 fails after
          // colordepth on the 2 leftover bytes.
          if ((index + 4) > __indexLimit)
          {
            returnValue = (index == __indexLimit);
          }
          else
          {
            // A raw big-endian 32-bit number is cast to the enum, with no check that it names a
            // defined member.
            vic = (VIC) ((((__wireBytes[index++] << 24) & 0xff000000)  |
                          ((__wireBytes[index++] << 16) & 0x00ff0000)  |
                          ((__wireBytes[index++] << 8)  & 0x0000ff00)  |
                          ((__wireBytes[index++]      ) & 0x000000ff)));

            if ((index + 4) > __indexLimit)
            {
              returnValue = (index == __indexLimit);
            }
            else
            {
              colordepth = (ColorBitDepth) ((((__wireBytes[index++] << 24) & 0xff000000)  |
                                             ((__wireBytes[index++] << 16) & 0x00ff0000)  |
                                             ((__wireBytes[index++] << 8)  & 0x0000ff00)  |
                                             ((__wireBytes[index++]      ) & 0x000000ff)));

              if ((index + 4) > __indexLimit)
              {
                returnValue = (index == __indexLimit);
              }
              else
              {
                colorspace = (VideoColorspace) ((((__wireBytes[index++] << 24) & 0xff000000)  |
                                                 ((__wireBytes[index++] << 16) & 0x00ff0000)  |
                                                 ((__wireBytes[index++] << 8)  & 0x0000ff00)  |
                                                 ((__wireBytes[index++]      ) & 0x000000ff)));

                if ((index + 4) > __indexLimit)
                {
                  returnValue = (index == __indexLimit);
                }
                else
                {
                  pixelformat = (VideoPixelFormat) ((((__wireBytes[index++] << 24) & 0xff000000)  |
                                                     ((__wireBytes[index++] << 16) & 0x00ff0000)  |
                                                     ((__wireBytes[index++] << 8)  & 0x0000ff00)  |
                                                     ((__wireBytes[index++]      ) & 0x000000ff)));

                  if ((index + 4) > __indexLimit)
                  {
                    returnValue = (index == __indexLimit);
                  }
                  else
                  {
                    // Any nonzero byte in the slot reads as true.
                    ignoreEdid = (((__wireBytes[index++] |
                                    __wireBytes[index++] |
                                    __wireBytes[index++] |
                                    __wireBytes[index++]) == 0) ? false : true);
                  }
                }
              }
            }
          }
        }
        else
        {
          // A length of 4 or less, a negative length from a set top bit, or a record running past
          // the limit fails before any field is touched.
          returnValue = false;
        }
      }
      if (returnValue)
      {
        __index += structSize;
      }
      return returnValue;
    }

    public byte[] PackWireBytes()
    {
      int __structSize = WireByteSize;
      byte[] result = new byte[__structSize];
      int __index = 0;
      PackWireBytes(result, ref __index, __structSize);
      return result;
    }

    /// <summary>
    /// The caller's array needs WireByteSize bytes free from __index, and __index ends 24 bytes
    /// further on.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index) { PackWireBytes(__destination, ref __index, WireByteSize); }
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      // The length prefix is always 24, in big-endian order.
      __destination[__index++] = (byte) ((__structSize >> 24) & 0x000000ff);
      __destination[__index++] = (byte) ((__structSize >> 16) & 0x000000ff);
      __destination[__index++] = (byte) ((__structSize >>  8) & 0x000000ff);
      __destination[__index++] = (byte) ((__structSize      ) & 0x000000ff);

      __destination[__index++] = (byte) ((((uint) vic) >> 24) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) vic) >> 16) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) vic) >>  8) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) vic)      ) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) colordepth) >> 24) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) colordepth) >> 16) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) colordepth) >>  8) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) colordepth)      ) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) colorspace) >> 24) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) colorspace) >> 16) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) colorspace) >>  8) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) colorspace)      ) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) pixelformat) >> 24) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) pixelformat) >> 16) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) pixelformat) >>  8) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) pixelformat)      ) & 0x000000ff);
      // The flag takes a 4-byte slot: three zero pad bytes, then 0x01 or 0x00.
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = (byte) ((ignoreEdid) ? 0x01 : 0x00);
    }

    /// <summary>
    /// Enum ToString gives the member name, or digits when the value has no named member;
    /// Enum.Parse in FromJson accepts either form.
    /// </summary>
    public JsonNode ToJson()
    {
      return new JsonObject
      {
        { "vic", vic.ToString() },
        { "colordepth", colordepth.ToString() },
        { "colorspace", colorspace.ToString() },
        { "pixelformat", pixelformat.ToString() },
        { "ignoreEdid", ignoreEdid },
      };
    }

    /// <summary>
    /// Every key is required, so a missing key or an unparsable name throws partway through, after
    /// the earlier fields have been assigned.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
      vic = (VIC) Enum.Parse(typeof(VIC), jvalue["vic"].ToString());
      colordepth = (ColorBitDepth) Enum.Parse(typeof(ColorBitDepth), jvalue["colordepth"].ToString());
      colorspace = (VideoColorspace) Enum.Parse(typeof(VideoColorspace), jvalue["colorspace"].ToString());
      pixelformat = (VideoPixelFormat) Enum.Parse(typeof(VideoPixelFormat), jvalue["pixelformat"].ToString());
      ignoreEdid = (bool) jvalue["ignoreEdid"];
    }

    /// <summary>
    /// A null argument gives false, but an object of another type makes the cast throw rather than
    /// return false.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      if (__otherObj == null) {
        return false;
      }
      VideoOutputFormatSettings other = (VideoOutputFormatSettings) __otherObj;
      if (this.vic != other.vic) return false;
      if (this.colordepth != other.colordepth) return false;
      if (this.colorspace != other.colorspace) return false;
      if (this.pixelformat != other.pixelformat) return false;
      if (this.ignoreEdid != other.ignoreEdid) return false;
      return true;
    }
    #endregion
  }
}
