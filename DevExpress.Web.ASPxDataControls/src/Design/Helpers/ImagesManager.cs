/*
 * Loads images from embedded resources, with the resource prefix and the assembly chosen through
 * two public static fields that callers set before loading. Each name is made from the prefix, a
 * dot and the file name, then resolved in the assembly of the chosen type. Two static lists can
 * cache large and small images, which the accessors return by index.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel.Design;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Controls;

namespace DevExpress.Web.ASPxDataControls.Design.Helpers {
	/// <summary>
	/// used to load images from any Namespace
	/// </summary>
	public class ImagesManager {
		/// <summary>
		/// Filled only through the Add methods below. The order of the Add calls fixes the index
		/// that GetLargeImage and GetSmallImage use.
		/// </summary>
		static ArrayList largeImageList = new ArrayList();
		static ArrayList smallImageList = new ArrayList();

		public static string ImagesPath = "";
		/// <summary>
		/// Must be set before any load, because GetImageFromResource reads its Assembly with no
		/// null check and a null value throws there.
		/// </summary>
		public static Type ImagesTypeContainer = null;


		public ImagesManager() { }

		#region Resources

		public static Image GetImageFromResource(string imageFileName) {
			Image image;

			// For example, prefix "A.Images" and file "events.png" give "A.Images.events.png".
			// With the empty default prefix the name becomes ".events.png", so a prefix must be
			// set first.
			string filePath = ImagesPath + "." + imageFileName + "";
			Type type = ImagesTypeContainer;

			// The static path and type are read at call time, so the lookup uses whatever values
			// the last caller set.
			image = ImageHelper.CreateImageFromResources(filePath, type.Assembly);
			return image;
		}

		private static ArrayList GetImagesFromResource(string[] imageFileNames) {
			Image img = null;
			ArrayList list = new ArrayList();
			foreach(string curImgFN in imageFileNames) {
				img = GetImageFromResource(curImgFN);
				list.Add(img);
			}
			return list;
		}
		/// <summary>
		/// add image to largeImageList
		/// </summary>
		/// <param name="imageFileName"></param>
		static void AddLargeImage(string imageFileName) {
			largeImageList.Add(GetImageFromResource(imageFileName));
		}
		/// <summary>
		/// add images to largeImageList
		/// </summary>
		/// <param name="imageFileNames"></param>
		static void AddLargeImages(string[] imageFileNames) {
			largeImageList.AddRange(GetImagesFromResource(imageFileNames));
		}
		/// <summary>
		/// add image to smallImageList
		/// </summary>
		/// <param name="imageFileName"></param>
		static void AddSmallImage(string imageFileName) {
			smallImageList.Add(GetImageFromResource(imageFileName));
		}
		#endregion

		//image accessors
		#region Accessors

		public static Image GetLargeImage(int index) {
			// The ArrayList indexer throws for an index outside the list. The "as" cast gives null
			// if the entry at that index is not an Image.
			return largeImageList[index] as Image;
		}

		public static Image GetSmallImage(int index) {
			return smallImageList[index] as Image;
		}

		#endregion



	}
}
