/*
 * Bundles the setup data for an editor frame: the edited object, a caption and an image. Only the
 * edited object can be replaced after construction.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Frames
{
	using System.Drawing;
	using System.Windows.Forms;


	public class XtraFrameBaseInit
	{
		private object editingObject;
		private string caption;
		private Bitmap imgBitmap;

		/// <summary>
		/// Gives an empty caption with no edited object and no image.
		/// </summary>
		public XtraFrameBaseInit () : this(null,"",null) {}
		public XtraFrameBaseInit (string s, Bitmap img) : this (null, s, img) {}
		public XtraFrameBaseInit (object obj, string s, Bitmap img)
		{
			editingObject = obj;
			caption = s;
			imgBitmap = img;
		}

		public object EditingObject{
			get { return editingObject; }
			set { editingObject = value; }
		}
		public string Caption{
			get { return caption; }
		}
		public Bitmap ImgBitmap{
			get { return imgBitmap; }
		}


	}
}
