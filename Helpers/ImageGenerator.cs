/*
 * Builds a 24-bit RGB bitmap, row by row, from a grayscale buffer holding one byte per pixel in
 * row-major order. Each byte is repeated into all three channels so that the pixel stays gray.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Helpers
{
     public static class ImageGenerator
     {        
         public static Bitmap CreateBitmap(byte[] bytes, int width, int height)
         {
             // Create byte array to copy pixel values
             byte[] rgbValues = new byte[bytes.Length * 3];
             for (int i = 0; i <= bytes.Length - 1; i++)
             {
                 rgbValues[i * 3] = bytes[i];
                 rgbValues[i * 3 + 1]=bytes[i];
                 rgbValues[i*3 + 2] = bytes[i];
             }
             // Create new bitmap which will hold the processed data
            Bitmap tmpBitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);            
            // Lock bitmap and return bitmap data
            BitmapData bmpData = tmpBitmap.LockBits(
                                 new Rectangle(0, 0, tmpBitmap.Width, tmpBitmap.Height),
                                 ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
 
 
             for (int y = 0; y <=tmpBitmap.Height - 1; y++)
             {
                 // Rows in the locked bitmap are padded to a multiple of four bytes, so each
                 // destination row starts at Scan0 plus y times Stride, while the source advances
                 // by exactly width times 3. For width 3 that is 9 source bytes against a stride
                 // of 12.
                 IntPtr pNative = new IntPtr(bmpData.Scan0.ToInt64() + (bmpData.Stride * y));
                 Marshal.Copy(rgbValues, y * tmpBitmap.Width * 3, pNative, tmpBitmap.Width * 3);
 
 
             }
             // Unlock bitmap data
             tmpBitmap.UnlockBits(bmpData);
 
 
             return tmpBitmap;
         } 
    }
}
