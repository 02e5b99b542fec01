/*
 * Wraps a value, image and sigla as a WinForms ComboBox item, and provides a typed list over a
 * ComboBox's item collection. ComboCollection keeps no items of its own: each call forwards to
 * ItemsBase, and Add, Insert and Remove then invoke UpdateItems with this collection as sender and
 * null event args. Both ItemsBase and UpdateItems must be assigned before those calls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace Xcontact_Agente.Componentes
{
	/// <summary>
	/// Represents an Item that appears in a ComboBox 
    /// Provide properties for strings and images.
	/// </summary>
	[Serializable]
	public class ComboBoxItem
	{
        public string sigla { get; set; }
        private object _value;
		private Image _image;

		/// <summary>
		/// Represents of data of the ComboBox Item 
		/// </summary>
		public object Value
		{
			get{return this._value;}
			set{this._value = value;}
		}	

		public Image Image
		{
			get{return this._image;}
			set{this._image = value;}
		}

		public ComboBoxItem ()
		{
			// An empty string keeps ToString from failing on a default item.
			this.Value = string.Empty;
			// A 1x1 bitmap keeps Image non-null when no picture is given.
			this.Image = new Bitmap(1,1);
		}

		public ComboBoxItem (Object value)
		{
			this.Value = value;
			this.Image = new Bitmap(1,1);
		}

		public ComboBoxItem (Object value, Image image)
		{
			this.Value = value;
			this.Image = image;
		}

		public ComboBoxItem (Object value, Image image, String sigla)
		{
			this.Value = value;
			this.Image = image;
            this.sigla = sigla;
		}


		/// <summary>
		/// A null Value, as from ComboBoxItem(null), makes this throw.
		/// </summary>
		public override string ToString()
		{
			// Generates the text shown in the combo box
			return this._value.ToString();
		}
	}

    public class ComboCollection<TComboBoxItem> : System.Collections.CollectionBase
    {
        public System.Windows.Forms.ComboBox.ObjectCollection ItemsBase { get; set; }
        public EventHandler UpdateItems;

        public ComboBoxItem this[int index]
        {
            get
            {
                return (ComboBoxItem)ItemsBase[index];
            }
            // Setting through the indexer raises no UpdateItems, unlike Add, Insert and Remove.
            set
            {
                ItemsBase[index] = value;
            }
        }
        public int Add(ComboBoxItem value)
        {
            // The index comes from ObjectCollection.Add, which on a sorted ComboBox is the sorted
            // position.
            int returnIndex = ItemsBase.Add(value);
            UpdateItems(this, null);
            return returnIndex;
        }

        public int IndexOf(ComboBoxItem value)
        {
            int returnIndex = ItemsBase.IndexOf(value);
            return returnIndex;
        }
        
        public void Insert(int index, ComboBoxItem value)
        {
            ItemsBase.Insert(index, value);
            UpdateItems(this, null);
        }

        public void Remove(ComboBoxItem value)
        {
            ItemsBase.Remove(value);
            UpdateItems(this, null);
        }      

        public bool Contains(ComboBoxItem value)
        {
            return ItemsBase.Contains(value);
        }

    } 
}
