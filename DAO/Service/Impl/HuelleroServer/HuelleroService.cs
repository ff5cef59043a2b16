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
    [DataContract(Name = "Usuario", Namespace = "http://schemas.datacontract.org/2004/07/HuelleroServer")]
    public class Usuario : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private bool DEBE_REENROLAR_HUELLAField;
        [OptionalField]
        private short DEDOField;
        [OptionalField]
        private string HUELLA_1Field;
        [OptionalField]
        private string HUELLA_2Field;
        [OptionalField]
        private string IDENTIFICADOR_HUELLAField;
        [OptionalField]
        private int ID_GRUPOField;
        [OptionalField]
        private string ID_USUARIOField;
        [OptionalField]
        private string NOMBRE_COMPLETOField;
        [OptionalField]
        private int RAZON_SOCIALField;
        [OptionalField]
        private RazonSocial RazonSocialField;
        [OptionalField]
        private string SN_RELOJ_CONTROLField;
        [OptionalField]
        private short codigo_salidaField;
        [OptionalField]
        private string correoElectronicoField;
        [OptionalField]
        private int empresaBaseField;
        [OptionalField]
        private Enrolamiento enrolamientoField;
        [OptionalField]
        private int[] gruposSupervisadosField;
        [OptionalField]
        private string ipAddressField;
        [OptionalField]
        private string opTimeStampField;
        [OptionalField]
        private string passwordField;
        [OptionalField]
        private bool permiteMarcaManualField;
        [OptionalField]
        private bool permiteMarcasFueraTurnoField;
        [OptionalField]
        private bool permiteMarcasOtroGrupoField;
        [OptionalField]
        private string portField;
        [OptionalField]
        private string tipoUsuarioField;
        [OptionalField]
        private string tipo_reloj_controlField;
        [OptionalField]
        private bool utilizaBloqueoTurnoBandasField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public bool DEBE_REENROLAR_HUELLA
        {
            get { return DEBE_REENROLAR_HUELLAField; }
            set
            {
                if (!DEBE_REENROLAR_HUELLAField.Equals(value))
                {
                    DEBE_REENROLAR_HUELLAField = value;
                    RaisePropertyChanged("DEBE_REENROLAR_HUELLA");
                }
            }
        }

        [DataMember]
        public short DEDO
        {
            get { return DEDOField; }
            set
            {
                if (!DEDOField.Equals(value))
                {
                    DEDOField = value;
                    RaisePropertyChanged("DEDO");
                }
            }
        }

        [DataMember]
        public string HUELLA_1
        {
            get { return HUELLA_1Field; }
            set
            {
                if ((object)HUELLA_1Field != (object)value)
                {
                    HUELLA_1Field = value;
                    RaisePropertyChanged("HUELLA_1");
                }
            }
        }

        [DataMember]
        public string HUELLA_2
        {
            get { return HUELLA_2Field; }
            set
            {
                if ((object)HUELLA_2Field != (object)value)
                {
                    HUELLA_2Field = value;
                    RaisePropertyChanged("HUELLA_2");
                }
            }
        }

        [DataMember]
        public string IDENTIFICADOR_HUELLA
        {
            get { return IDENTIFICADOR_HUELLAField; }
            set
            {
                if ((object)IDENTIFICADOR_HUELLAField != (object)value)
                {
                    IDENTIFICADOR_HUELLAField = value;
                    RaisePropertyChanged("IDENTIFICADOR_HUELLA");
                }
            }
        }

        [DataMember]
        public int ID_GRUPO
        {
            get { return ID_GRUPOField; }
            set
            {
                if (!ID_GRUPOField.Equals(value))
                {
                    ID_GRUPOField = value;
                    RaisePropertyChanged("ID_GRUPO");
                }
            }
        }

        [DataMember]
        public string ID_USUARIO
        {
            get { return ID_USUARIOField; }
            set
            {
                if ((object)ID_USUARIOField != (object)value)
                {
                    ID_USUARIOField = value;
                    RaisePropertyChanged("ID_USUARIO");
                }
            }
        }

        [DataMember]
        public string NOMBRE_COMPLETO
        {
            get { return NOMBRE_COMPLETOField; }
            set
            {
                if ((object)NOMBRE_COMPLETOField != (object)value)
                {
                    NOMBRE_COMPLETOField = value;
                    RaisePropertyChanged("NOMBRE_COMPLETO");
                }
            }
        }

        [DataMember]
        public int RAZON_SOCIAL
        {
            get { return RAZON_SOCIALField; }
            set
            {
                if (!RAZON_SOCIALField.Equals(value))
                {
                    RAZON_SOCIALField = value;
                    RaisePropertyChanged("RAZON_SOCIAL");
                }
            }
        }

        [DataMember]
        public RazonSocial RazonSocial
        {
            get { return RazonSocialField; }
            set
            {
                if ((object)RazonSocialField != (object)value)
                {
                    RazonSocialField = value;
                    RaisePropertyChanged("RazonSocial");
                }
            }
        }

        [DataMember]
        public string SN_RELOJ_CONTROL
        {
            get { return SN_RELOJ_CONTROLField; }
            set
            {
                if ((object)SN_RELOJ_CONTROLField != (object)value)
                {
                    SN_RELOJ_CONTROLField = value;
                    RaisePropertyChanged("SN_RELOJ_CONTROL");
                }
            }
        }

        [DataMember]
        public short codigo_salida
        {
            get { return codigo_salidaField; }
            set
            {
                if (!codigo_salidaField.Equals(value))
                {
                    codigo_salidaField = value;
                    RaisePropertyChanged("codigo_salida");
                }
            }
        }

        [DataMember]
        public string correoElectronico
        {
            get { return correoElectronicoField; }
            set
            {
                if ((object)correoElectronicoField != (object)value)
                {
                    correoElectronicoField = value;
                    RaisePropertyChanged("correoElectronico");
                }
            }
        }

        [DataMember]
        public int empresaBase
        {
            get { return empresaBaseField; }
            set
            {
                if (!empresaBaseField.Equals(value))
                {
                    empresaBaseField = value;
                    RaisePropertyChanged("empresaBase");
                }
            }
        }

        [DataMember]
        public Enrolamiento enrolamiento
        {
            get { return enrolamientoField; }
            set
            {
                if ((object)enrolamientoField != (object)value)
                {
                    enrolamientoField = value;
                    RaisePropertyChanged("enrolamiento");
                }
            }
        }

        [DataMember]
        public int[] gruposSupervisados
        {
            get { return gruposSupervisadosField; }
            set
            {
                if (gruposSupervisadosField != value)
                {
                    gruposSupervisadosField = value;
                    RaisePropertyChanged("gruposSupervisados");
                }
            }
        }

        [DataMember]
        public string ipAddress
        {
            get { return ipAddressField; }
            set
            {
                if ((object)ipAddressField != (object)value)
                {
                    ipAddressField = value;
                    RaisePropertyChanged("ipAddress");
                }
            }
        }

        [DataMember]
        public string opTimeStamp
        {
            get { return opTimeStampField; }
            set
            {
                if ((object)opTimeStampField != (object)value)
                {
                    opTimeStampField = value;
                    RaisePropertyChanged("opTimeStamp");
                }
            }
        }

        [DataMember]
        public string password
        {
            get { return passwordField; }
            set
            {
                if ((object)passwordField != (object)value)
                {
                    passwordField = value;
                    RaisePropertyChanged("password");
                }
            }
        }

        [DataMember]
        public bool permiteMarcaManual
        {
            get { return permiteMarcaManualField; }
            set
            {
                if (!permiteMarcaManualField.Equals(value))
                {
                    permiteMarcaManualField = value;
                    RaisePropertyChanged("permiteMarcaManual");
                }
            }
        }

        [DataMember]
        public bool permiteMarcasFueraTurno
        {
            get { return permiteMarcasFueraTurnoField; }
            set
            {
                if (!permiteMarcasFueraTurnoField.Equals(value))
                {
                    permiteMarcasFueraTurnoField = value;
                    RaisePropertyChanged("permiteMarcasFueraTurno");
                }
            }
        }

        [DataMember]
        public bool permiteMarcasOtroGrupo
        {
            get { return permiteMarcasOtroGrupoField; }
            set
            {
                if (!permiteMarcasOtroGrupoField.Equals(value))
                {
                    permiteMarcasOtroGrupoField = value;
                    RaisePropertyChanged("permiteMarcasOtroGrupo");
                }
            }
        }

        [DataMember]
        public string port
        {
            get { return portField; }
            set
            {
                if ((object)portField != (object)value)
                {
                    portField = value;
                    RaisePropertyChanged("port");
                }
            }
        }

        [DataMember]
        public string tipoUsuario
        {
            get { return tipoUsuarioField; }
            set
            {
                if ((object)tipoUsuarioField != (object)value)
                {
                    tipoUsuarioField = value;
                    RaisePropertyChanged("tipoUsuario");
                }
            }
        }

        [DataMember]
        public string tipo_reloj_control
        {
            get { return tipo_reloj_controlField; }
            set
            {
                if ((object)tipo_reloj_controlField != (object)value)
                {
                    tipo_reloj_controlField = value;
                    RaisePropertyChanged("tipo_reloj_control");
                }
            }
        }

        [DataMember]
        public bool utilizaBloqueoTurnoBandas
        {
            get { return utilizaBloqueoTurnoBandasField; }
            set
            {
                if (!utilizaBloqueoTurnoBandasField.Equals(value))
                {
                    utilizaBloqueoTurnoBandasField = value;
                    RaisePropertyChanged("utilizaBloqueoTurnoBandas");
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

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "RazonSocial", Namespace = "http://schemas.datacontract.org/2004/07/HuelleroServer")]
    public class RazonSocial : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private string DIRECCION_RAZON_SOCIALField;
        [OptionalField]
        private string IDENTIFICADOR_EXTERNOField;
        [OptionalField]
        private long ID_EMPRESAField;
        [OptionalField]
        private int ID_RAZON_SOCIALField;
        [OptionalField]
        private string NOMBRE_RAZON_SOCIALField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public string DIRECCION_RAZON_SOCIAL
        {
            get { return DIRECCION_RAZON_SOCIALField; }
            set
            {
                if ((object)DIRECCION_RAZON_SOCIALField != (object)value)
                {
                    DIRECCION_RAZON_SOCIALField = value;
                    RaisePropertyChanged("DIRECCION_RAZON_SOCIAL");
                }
            }
        }

        [DataMember]
        public string IDENTIFICADOR_EXTERNO
        {
            get { return IDENTIFICADOR_EXTERNOField; }
            set
            {
                if ((object)IDENTIFICADOR_EXTERNOField != (object)value)
                {
                    IDENTIFICADOR_EXTERNOField = value;
                    RaisePropertyChanged("IDENTIFICADOR_EXTERNO");
                }
            }
        }

        [DataMember]
        public long ID_EMPRESA
        {
            get { return ID_EMPRESAField; }
            set
            {
                if (!ID_EMPRESAField.Equals(value))
                {
                    ID_EMPRESAField = value;
                    RaisePropertyChanged("ID_EMPRESA");
                }
            }
        }

        [DataMember]
        public int ID_RAZON_SOCIAL
        {
            get { return ID_RAZON_SOCIALField; }
            set
            {
                if (!ID_RAZON_SOCIALField.Equals(value))
                {
                    ID_RAZON_SOCIALField = value;
                    RaisePropertyChanged("ID_RAZON_SOCIAL");
                }
            }
        }

        [DataMember]
        public string NOMBRE_RAZON_SOCIAL
        {
            get { return NOMBRE_RAZON_SOCIALField; }
            set
            {
                if ((object)NOMBRE_RAZON_SOCIALField != (object)value)
                {
                    NOMBRE_RAZON_SOCIALField = value;
                    RaisePropertyChanged("NOMBRE_RAZON_SOCIAL");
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

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Enrolamiento", Namespace = "http://schemas.datacontract.org/2004/07/HuelleroServer")]
    public class Enrolamiento : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private int DEDO_ENROLADO1Field;
        [OptionalField]
        private int DEDO_ENROLADO2Field;
        [OptionalField]
        private string ID_USUARIOField;
        [OptionalField]
        private byte[] foto1Field;
        [OptionalField]
        private byte[] foto2Field;
        [OptionalField]
        private int heigthField;
        [OptionalField]
        private byte[] minucia1Field;
        [OptionalField]
        private byte[] minucia2Field;
        [OptionalField]
        private int widthField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public int DEDO_ENROLADO1
        {
            get { return DEDO_ENROLADO1Field; }
            set
            {
                if (!DEDO_ENROLADO1Field.Equals(value))
                {
                    DEDO_ENROLADO1Field = value;
                    RaisePropertyChanged("DEDO_ENROLADO1");
                }
            }
        }

        [DataMember]
        public int DEDO_ENROLADO2
        {
            get { return DEDO_ENROLADO2Field; }
            set
            {
                if (!DEDO_ENROLADO2Field.Equals(value))
                {
                    DEDO_ENROLADO2Field = value;
                    RaisePropertyChanged("DEDO_ENROLADO2");
                }
            }
        }

        [DataMember]
        public string ID_USUARIO
        {
            get { return ID_USUARIOField; }
            set
            {
                if ((object)ID_USUARIOField != (object)value)
                {
                    ID_USUARIOField = value;
                    RaisePropertyChanged("ID_USUARIO");
                }
            }
        }

        [DataMember]
        public byte[] foto1
        {
            get { return foto1Field; }
            set
            {
                if (foto1Field != value)
                {
                    foto1Field = value;
                    RaisePropertyChanged("foto1");
                }
            }
        }

        [DataMember]
        public byte[] foto2
        {
            get { return foto2Field; }
            set
            {
                if (foto2Field != value)
                {
                    foto2Field = value;
                    RaisePropertyChanged("foto2");
                }
            }
        }

        [DataMember]
        public int heigth
        {
            get { return heigthField; }
            set
            {
                if (!heigthField.Equals(value))
                {
                    heigthField = value;
                    RaisePropertyChanged("heigth");
                }
            }
        }

        [DataMember]
        public byte[] minucia1
        {
            get { return minucia1Field; }
            set
            {
                if (minucia1Field != value)
                {
                    minucia1Field = value;
                    RaisePropertyChanged("minucia1");
                }
            }
        }

        [DataMember]
        public byte[] minucia2
        {
            get { return minucia2Field; }
            set
            {
                if (minucia2Field != value)
                {
                    minucia2Field = value;
                    RaisePropertyChanged("minucia2");
                }
            }
        }

        [DataMember]
        public int width
        {
            get { return widthField; }
            set
            {
                if (!widthField.Equals(value))
                {
                    widthField = value;
                    RaisePropertyChanged("width");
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

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Marca", Namespace = "http://schemas.datacontract.org/2004/07/HuelleroServer")]
    public class Marca : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private string ESTADO_MARCAField;
        [OptionalField]
        private DateTime FECHA_MARCAField;
        [OptionalField]
        private bool? HORA_CONFIABLEField;
        [OptionalField]
        private int? ID_GRUPOField;
        [OptionalField]
        private int? ID_PROYECTOField;
        [OptionalField]
        private int? ID_TAREAField;
        [OptionalField]
        private string ID_USUARIOField;
        [OptionalField]
        private byte[] MINUCIA_MARCAField;
        [OptionalField]
        private string MODO_MARCAField;
        [OptionalField]
        private string SN_RELOJ_CONTROLField;
        [OptionalField]
        private string TIPO_MARCAField;
        [OptionalField]
        private string VICTORIA_IDField;
        [OptionalField]
        private string attTimeStampField;
        [OptionalField]
        private string ipAddressField;
        [OptionalField]
        private string puertoField;
        [OptionalField]
        private string tipo_reloj_controlField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public string ESTADO_MARCA
        {
            get { return ESTADO_MARCAField; }
            set
            {
                if ((object)ESTADO_MARCAField != (object)value)
                {
                    ESTADO_MARCAField = value;
                    RaisePropertyChanged("ESTADO_MARCA");
                }
            }
        }

        [DataMember]
        public DateTime FECHA_MARCA
        {
            get { return FECHA_MARCAField; }
            set
            {
                if (!FECHA_MARCAField.Equals(value))
                {
                    FECHA_MARCAField = value;
                    RaisePropertyChanged("FECHA_MARCA");
                }
            }
        }

        [DataMember]
        public bool? HORA_CONFIABLE
        {
            get { return HORA_CONFIABLEField; }
            set
            {
                if (!HORA_CONFIABLEField.Equals(value))
                {
                    HORA_CONFIABLEField = value;
                    RaisePropertyChanged("HORA_CONFIABLE");
                }
            }
        }

        [DataMember]
        public int? ID_GRUPO
        {
            get { return ID_GRUPOField; }
            set
            {
                if (!ID_GRUPOField.Equals(value))
                {
                    ID_GRUPOField = value;
                    RaisePropertyChanged("ID_GRUPO");
                }
            }
        }

        [DataMember]
        public int? ID_PROYECTO
        {
            get { return ID_PROYECTOField; }
            set
            {
                if (!ID_PROYECTOField.Equals(value))
                {
                    ID_PROYECTOField = value;
                    RaisePropertyChanged("ID_PROYECTO");
                }
            }
        }

        [DataMember]
        public int? ID_TAREA
        {
            get { return ID_TAREAField; }
            set
            {
                if (!ID_TAREAField.Equals(value))
                {
                    ID_TAREAField = value;
                    RaisePropertyChanged("ID_TAREA");
                }
            }
        }

        [DataMember]
        public string ID_USUARIO
        {
            get { return ID_USUARIOField; }
            set
            {
                if ((object)ID_USUARIOField != (object)value)
                {
                    ID_USUARIOField = value;
                    RaisePropertyChanged("ID_USUARIO");
                }
            }
        }

        [DataMember]
        public byte[] MINUCIA_MARCA
        {
            get { return MINUCIA_MARCAField; }
            set
            {
                if (MINUCIA_MARCAField != value)
                {
                    MINUCIA_MARCAField = value;
                    RaisePropertyChanged("MINUCIA_MARCA");
                }
            }
        }

        [DataMember]
        public string MODO_MARCA
        {
            get { return MODO_MARCAField; }
            set
            {
                if ((object)MODO_MARCAField != (object)value)
                {
                    MODO_MARCAField = value;
                    RaisePropertyChanged("MODO_MARCA");
                }
            }
        }

        [DataMember]
        public string SN_RELOJ_CONTROL
        {
            get { return SN_RELOJ_CONTROLField; }
            set
            {
                if ((object)SN_RELOJ_CONTROLField != (object)value)
                {
                    SN_RELOJ_CONTROLField = value;
                    RaisePropertyChanged("SN_RELOJ_CONTROL");
                }
            }
        }

        [DataMember]
        public string TIPO_MARCA
        {
            get { return TIPO_MARCAField; }
            set
            {
                if ((object)TIPO_MARCAField != (object)value)
                {
                    TIPO_MARCAField = value;
                    RaisePropertyChanged("TIPO_MARCA");
                }
            }
        }

        [DataMember]
        public string VICTORIA_ID
        {
            get { return VICTORIA_IDField; }
            set
            {
                if ((object)VICTORIA_IDField != (object)value)
                {
                    VICTORIA_IDField = value;
                    RaisePropertyChanged("VICTORIA_ID");
                }
            }
        }

        [DataMember]
        public string attTimeStamp
        {
            get { return attTimeStampField; }
            set
            {
                if ((object)attTimeStampField != (object)value)
                {
                    attTimeStampField = value;
                    RaisePropertyChanged("attTimeStamp");
                }
            }
        }

        [DataMember]
        public string ipAddress
        {
            get { return ipAddressField; }
            set
            {
                if ((object)ipAddressField != (object)value)
                {
                    ipAddressField = value;
                    RaisePropertyChanged("ipAddress");
                }
            }
        }

        [DataMember]
        public string puerto
        {
            get { return puertoField; }
            set
            {
                if ((object)puertoField != (object)value)
                {
                    puertoField = value;
                    RaisePropertyChanged("puerto");
                }
            }
        }

        [DataMember]
        public string tipo_reloj_control
        {
            get { return tipo_reloj_controlField; }
            set
            {
                if ((object)tipo_reloj_controlField != (object)value)
                {
                    tipo_reloj_controlField = value;
                    RaisePropertyChanged("tipo_reloj_control");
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

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Datos", Namespace = "http://schemas.datacontract.org/2004/07/HuelleroServer")]
    public class Datos : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private bool ValidatePunchesByPasswordField;
        [OptionalField]
        private int VerificationModeField;
        [OptionalField]
        private short codigo_salidaField;
        [OptionalField]
        private Grupo[] gruposField;
        [OptionalField]
        private Huellero huelleroField;
        [OptionalField]
        private Usuario[] usuariosField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public bool ValidatePunchesByPassword
        {
            get { return ValidatePunchesByPasswordField; }
            set
            {
                if (!ValidatePunchesByPasswordField.Equals(value))
                {
                    ValidatePunchesByPasswordField = value;
                    RaisePropertyChanged("ValidatePunchesByPassword");
                }
            }
        }

        [DataMember]
        public int VerificationMode
        {
            get { return VerificationModeField; }
            set
            {
                if (!VerificationModeField.Equals(value))
                {
                    VerificationModeField = value;
                    RaisePropertyChanged("VerificationMode");
                }
            }
        }

        [DataMember]
        public short codigo_salida
        {
            get { return codigo_salidaField; }
            set
            {
                if (!codigo_salidaField.Equals(value))
                {
                    codigo_salidaField = value;
                    RaisePropertyChanged("codigo_salida");
                }
            }
        }

        [DataMember]
        public Grupo[] grupos
        {
            get { return gruposField; }
            set
            {
                if (gruposField != value)
                {
                    gruposField = value;
                    RaisePropertyChanged("grupos");
                }
            }
        }

        [DataMember]
        public Huellero huellero
        {
            get { return huelleroField; }
            set
            {
                if ((object)huelleroField != (object)value)
                {
                    huelleroField = value;
                    RaisePropertyChanged("huellero");
                }
            }
        }

        [DataMember]
        public Usuario[] usuarios
        {
            get { return usuariosField; }
            set
            {
                if (usuariosField != value)
                {
                    usuariosField = value;
                    RaisePropertyChanged("usuarios");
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
