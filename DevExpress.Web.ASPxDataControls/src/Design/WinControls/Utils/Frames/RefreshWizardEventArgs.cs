/*
 * Carries a name and a condition string with a wizard refresh notice. Both have setters, so a
 * handler can change them after construction.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Frames
{
	using System;
	
    

	public class RefreshWizardEventArgs:EventArgs
	{
		
#region Constructors
        /// <summary>
        /// The empty defaults are always overwritten by the constructor, so a null argument still
        /// leaves a null value.
        /// </summary>
        string name = "";
        string condition = "";
        public RefreshWizardEventArgs(string _name, string _condition)
        {
            name = _name;
            condition = _condition;
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string Condition
        {
            get
            {
                return condition;
            }
            set
            {
                condition = value;
            }
        }

#endregion
			
			
	}

}
