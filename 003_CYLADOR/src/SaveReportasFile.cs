using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace CYLADOR
{
	public class SaveReportasFile
	{
		public SaveReportasFile(Bitmap ImageR)
		{
			SaveFileDialog dlgSaveImageFile = new SaveFileDialog();
			dlgSaveImageFile.Filter = "JPeg Image|*.jpg|Bitmap Image|*.bmp|TIFF Image|*.tif";
			dlgSaveImageFile.Title = "Save an Image File";
			// Cancelling leaves FileName empty, which skips the save.
			dlgSaveImageFile.ShowDialog();

			// If the file name is not an empty string open it for saving.
			if(dlgSaveImageFile.FileName != "")
			{
				// Saves the Image via a FileStream created by the OpenFile method.
				System.IO.FileStream fs = (System.IO.FileStream)dlgSaveImageFile.OpenFile();
				// Sets both axes to 10000 dpi in the image metadata; the pixel dimensions are
				// unchanged.
				float res=10000;
				// Set dpi
				ImageR.SetResolution(res,res);

				// Saves the Image in the appropriate ImageFormat based upon the
				// File type selected in the dialog box.
				// NOTE that the FilterIndex property is one-based.
				switch(dlgSaveImageFile.FilterIndex)
				{
					case 1:
						ImageR.Save(fs, System.Drawing.Imaging.ImageFormat.Jpeg);
						break;

					case 2:
						ImageR.Save(fs, System.Drawing.Imaging.ImageFormat.Bmp);
						break;

					case 3:
						ImageR.Save(fs, System.Drawing.Imaging.ImageFormat.Tiff);
						break;
				}

					// Runs whatever the filter index is, so the stream is closed after any save.
					fs.Close();
				
			}
		}
	}
}
