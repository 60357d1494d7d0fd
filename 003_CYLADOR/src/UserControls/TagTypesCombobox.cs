using System.Windows.Forms;
using System.ComponentModel;
using Base_Lib;
using Base_Lib.UserControls;
using CYLADOR.Intervention;

namespace CYLADOR.UserControls
{
    /// <summary>
    /// Drop-down of wristband tag types. The items are the TagType values themselves, so every item
    /// can be cast back to TagType.
    /// </summary>
    public class TagTypesCombobox : NorvovikComboBox
    {
        /// <summary>
        /// Bandera privada para saber si a partir de este control se quieren incluir todos los tipos de pulsera
        /// </summary>
        protected bool _includeAllTagType;

        /// <summary>
        /// Constructor. Activa la bandera FormattingEnabled para poder implementar la función de formating, que muestra el tipo de pulsera escrito de forma
        /// agradable, y cambia el estilo a DropDownList
        /// </summary>
        public TagTypesCombobox()
        {
            this.FormattingEnabled = true;
            // Without this handler the list would show the raw enum names instead of the text from
            // HelperFunctions.EnumToString.
            this.Format += new ListControlConvertEventHandler(FormatTagTypeItem);
            // DropDownList stops free typing, so the selection is always one of the added items.
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Inicializa el combo box con los datos correspondientes
        /// </summary>
        /// <param name="includeAllTagType">Si es true añade al combo la opción de seleccionar cualquier tipo de pulsera</param>
        public void InitTagTypesCombobox(bool includeAllTagType)
        {
            // Going through the property also rebuilds the item list, so calling this again
            // switches the "any type" entry on or off.
            IncludeAllTagType = includeAllTagType;
        }

        /// <summary>
        /// Función que se llama antes de pasar el item del combo a mostrar, para formatear el texto a mostrar.
        /// </summary>        
        protected void FormatTagTypeItem(object sender, ListControlConvertEventArgs e)
        {
            //Con e.Value podemos acceder y modificar la propiedad "Text" del combobox.  e.ListItem podemos acceder al tipo de pulsera en cuestión
            TagType tagType = (TagType)e.ListItem;
            // ListItem is always a TagType here because AddTagTypesItems only adds TagType values.
            e.Value = HelperFunctions.EnumToString(tagType);        
        }

        /// <summary>
        /// Añade los items al control
        /// </summary>
        protected void AddTagTypesItems()
        {
            // Clearing first keeps repeated calls from adding duplicate entries.
            Items.Clear();
            //Si queremos añadir la opción de seleccionar cualquier tipo de pulsera usamos TagType.None
            if (IncludeAllTagType)
                Items.Add(TagType.None);
            Items.Add(TagType.RFID);
            Items.Add(TagType.Barcode);
            // With the "any type" entry present, index 0 is TagType.None; without it, the first
            // entry is RFID.
            base.SelectedIndex = 0;
        }       

        #region Public Properties

        /// <summary>
        /// Hidden from the designer, so the list is filled at run time through
        /// InitTagTypesCombobox.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public bool IncludeAllTagType
        {
            get { return _includeAllTagType; }
            set 
            { 
                _includeAllTagType = value;
                // Every assignment rebuilds the list and resets the selection to the first item,
                // even when the value has not changed.
                AddTagTypesItems();
            }
        }

        /// <summary>
        /// Obtiene el tipo de pulsera seleccionado
        /// </summary>
        public TagType SelectedTagType
        {
            get
            {
                // With nothing selected this returns None, the same value as the "any type" entry.
                if (SelectedIndex < 0)
                    return TagType.None;
                return (TagType)this.Items[SelectedIndex];
            }
            set
            {
                // If the value is not in the list, for example None when the "any type" entry was
                // not added, the selection is left unchanged.
                for (int i=0; i<Items.Count; i++)
                {
                    TagType tagType = (TagType)Items[i];
                    if (tagType == value)
                    {
                        SelectedIndex = i;
                        break;
                    }
                }
            }
        }
        #endregion
    }
}
