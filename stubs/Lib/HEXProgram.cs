// Stand-in for HexAndEnablersLib's firmware image builder, which cannot be had here.
//
// CreateImage_B lays the image out as:
//   bytes 0-3   signature, big-endian
//   bytes 4-7   lowest address of any block, big-endian
//   bytes 8-11  length of the data that follows, big-endian
//   bytes 12-   the blocks placed from that lowest address up to the highest byte any block
//               fills; bytes no block fills are 0xFF
// With no blocks the length is 0 and no data follows.
using System;
using System.Collections.Generic;
using System.Linq;

namespace HexAndEnablersLib
{
   public class HEXProgram
   {
      public const int HeaderSize = 12;

      public class MemoryBlock
      {
         public uint Address;
         public byte[] Data;
      }

      readonly uint Signature;

      public List<MemoryBlock> Blocks { get; } = new List<MemoryBlock>();
      public byte[] Image { get; private set; }

      public HEXProgram( uint signature )
      {
         Signature = signature;
      }

      public void AddBlock( uint address, byte[] data )
      {
         Blocks.Add( new MemoryBlock { Address = address, Data = data } );
      }

      public void CreateImage_B()
      {
         uint low = Blocks.Count == 0 ? 0 : Blocks.Min( b => b.Address );
         uint high = Blocks.Count == 0 ? 0 : Blocks.Max( b => b.Address + (uint)b.Data.Length );
         uint length = high - low;
         Image = new byte[HeaderSize + length];
         for ( int i = HeaderSize; i < Image.Length; i++ ) Image[i] = 0xFF;
         PutUInt( 0, Signature );
         PutUInt( 4, low );
         PutUInt( 8, length );
         foreach ( MemoryBlock b in Blocks )
            Array.Copy( b.Data, 0, Image, HeaderSize + ( b.Address - low ), b.Data.Length );
      }

      void PutUInt( int at, uint v )
      {
         Image[at] = (byte)( v >> 24 );
         Image[at + 1] = (byte)( v >> 16 );
         Image[at + 2] = (byte)( v >> 8 );
         Image[at + 3] = (byte)v;
      }
   }
}
