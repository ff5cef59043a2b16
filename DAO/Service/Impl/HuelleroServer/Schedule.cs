using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace DAO.Service.Impl.HuelleroServer
{
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Schedule", Namespace = "http://schemas.datacontract.org/2004/07/HuelleroServer")]
    public class Schedule : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private string DESCRIPCIONField;
        [OptionalField]
        private DateTime HORA_ENTRADAField;
        [OptionalField]
        private DateTime HORA_SALIDAField;
        [OptionalField]
        private int ID_USUARIOField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public string DESCRIPCION
        {
            get { return DESCRIPCIONField; }
            set
            {
                if ((object)DESCRIPCIONField != (object)value)
                {
                    DESCRIPCIONField = value;
                    RaisePropertyChanged("DESCRIPCION");
                }
            }
        }

        [DataMember]
        public DateTime HORA_ENTRADA
        {
            get { return HORA_ENTRADAField; }
            set
            {
                if (!HORA_ENTRADAField.Equals(value))
                {
                    HORA_ENTRADAField = value;
                    RaisePropertyChanged("HORA_ENTRADA");
                }
            }
        }

        [DataMember]
        public DateTime HORA_SALIDA
        {
            get { return HORA_SALIDAField; }
            set
            {
                if (!HORA_SALIDAField.Equals(value))
                {
                    HORA_SALIDAField = value;
                    RaisePropertyChanged("HORA_SALIDA");
                }
            }
        }

        [DataMember]
        public int ID_USUARIO
        {
            get { return ID_USUARIOField; }
            set
            {
                if (!ID_USUARIOField.Equals(value))
                {
                    ID_USUARIOField = value;
                    RaisePropertyChanged("ID_USUARIO");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
