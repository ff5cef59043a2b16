namespace DAO.Service.Impl.HuelleroServer {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Huellero", Namespace="http://schemas.datacontract.org/2004/07/HuelleroServer")]
    [System.SerializableAttribute()]
    public class Huellero : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CONFIGURACION_CIERREField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IDENTIFICADOR_PUBLICOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int INTEGRA_CON_POSField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CONFIGURACION_CIERRE {
            get {
                return this.CONFIGURACION_CIERREField;
            }
            set {
                if ((this.CONFIGURACION_CIERREField.Equals(value) != true)) {
                    this.CONFIGURACION_CIERREField = value;
                    this.RaisePropertyChanged("CONFIGURACION_CIERRE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IDENTIFICADOR_PUBLICO {
            get {
                return this.IDENTIFICADOR_PUBLICOField;
            }
            set {
                if ((object.ReferenceEquals(this.IDENTIFICADOR_PUBLICOField, value) != true)) {
                    this.IDENTIFICADOR_PUBLICOField = value;
                    this.RaisePropertyChanged("IDENTIFICADOR_PUBLICO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int INTEGRA_CON_POS {
            get {
                return this.INTEGRA_CON_POSField;
            }
            set {
                if ((this.INTEGRA_CON_POSField.Equals(value) != true)) {
                    this.INTEGRA_CON_POSField = value;
                    this.RaisePropertyChanged("INTEGRA_CON_POS");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Grupo", Namespace="http://schemas.datacontract.org/2004/07/HuelleroServer")]
    [System.SerializableAttribute()]
    public class Grupo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DESCRIPCION_GRUPOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ID_GRUPOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> USA_JORNADA_IDField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DESCRIPCION_GRUPO {
            get {
                return this.DESCRIPCION_GRUPOField;
            }
            set {
                if ((object.ReferenceEquals(this.DESCRIPCION_GRUPOField, value) != true)) {
                    this.DESCRIPCION_GRUPOField = value;
                    this.RaisePropertyChanged("DESCRIPCION_GRUPO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ID_GRUPO {
            get {
                return this.ID_GRUPOField;
            }
            set {
                if ((object.ReferenceEquals(this.ID_GRUPOField, value) != true)) {
                    this.ID_GRUPOField = value;
                    this.RaisePropertyChanged("ID_GRUPO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> USA_JORNADA_ID {
            get {
                return this.USA_JORNADA_IDField;
            }
            set {
                if ((this.USA_JORNADA_IDField.Equals(value) != true)) {
                    this.USA_JORNADA_IDField = value;
                    this.RaisePropertyChanged("USA_JORNADA_ID");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IntentoMarcaje", Namespace="http://schemas.datacontract.org/2004/07/HuelleroServer")]
    [System.SerializableAttribute()]
    public class IntentoMarcaje : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime FECHA_INTENTOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ID_GRUPOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> ID_MARCAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_USUARIOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NOMBRE_GRUPOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RAZON_FALLAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TIPO_INTENTOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VICTORIA_IDField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime FECHA_INTENTO {
            get {
                return this.FECHA_INTENTOField;
            }
            set {
                if ((this.FECHA_INTENTOField.Equals(value) != true)) {
                    this.FECHA_INTENTOField = value;
                    this.RaisePropertyChanged("FECHA_INTENTO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_GRUPO {
            get {
                return this.ID_GRUPOField;
            }
            set {
                if ((this.ID_GRUPOField.Equals(value) != true)) {
                    this.ID_GRUPOField = value;
                    this.RaisePropertyChanged("ID_GRUPO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> ID_MARCA {
            get {
                return this.ID_MARCAField;
            }
            set {
                if ((this.ID_MARCAField.Equals(value) != true)) {
                    this.ID_MARCAField = value;
                    this.RaisePropertyChanged("ID_MARCA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_USUARIO {
            get {
                return this.ID_USUARIOField;
            }
            set {
                if ((this.ID_USUARIOField.Equals(value) != true)) {
                    this.ID_USUARIOField = value;
                    this.RaisePropertyChanged("ID_USUARIO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NOMBRE_GRUPO {
            get {
                return this.NOMBRE_GRUPOField;
            }
            set {
                if ((object.ReferenceEquals(this.NOMBRE_GRUPOField, value) != true)) {
                    this.NOMBRE_GRUPOField = value;
                    this.RaisePropertyChanged("NOMBRE_GRUPO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RAZON_FALLA {
            get {
                return this.RAZON_FALLAField;
            }
            set {
                if ((object.ReferenceEquals(this.RAZON_FALLAField, value) != true)) {
                    this.RAZON_FALLAField = value;
                    this.RaisePropertyChanged("RAZON_FALLA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TIPO_INTENTO {
            get {
                return this.TIPO_INTENTOField;
            }
            set {
                if ((object.ReferenceEquals(this.TIPO_INTENTOField, value) != true)) {
                    this.TIPO_INTENTOField = value;
                    this.RaisePropertyChanged("TIPO_INTENTO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VICTORIA_ID {
            get {
                return this.VICTORIA_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.VICTORIA_IDField, value) != true)) {
                    this.VICTORIA_IDField = value;
                    this.RaisePropertyChanged("VICTORIA_ID");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProyectosTareas", Namespace="http://schemas.datacontract.org/2004/07/HuelleroServer")]
    [System.SerializableAttribute()]
    public class ProyectosTareas : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Proyecto[] proyectosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Tarea[] tareasField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Proyecto[] proyectos {
            get {
                return this.proyectosField;
            }
            set {
                if ((object.ReferenceEquals(this.proyectosField, value) != true)) {
                    this.proyectosField = value;
                    this.RaisePropertyChanged("proyectos");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Tarea[] tareas {
            get {
                return this.tareasField;
            }
            set {
                if ((object.ReferenceEquals(this.tareasField, value) != true)) {
                    this.tareasField = value;
                    this.RaisePropertyChanged("tareas");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Proyecto", Namespace="http://schemas.datacontract.org/2004/07/HuelleroServer")]
    [System.SerializableAttribute()]
    public class Proyecto : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DESCRIPCION_PROYECTOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DIRECCION_PROYECTOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ID_EMPRESAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_PROYECTOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LATITUD_PROYECTOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LONGITUD_PROYECTOField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DESCRIPCION_PROYECTO {
            get {
                return this.DESCRIPCION_PROYECTOField;
            }
            set {
                if ((object.ReferenceEquals(this.DESCRIPCION_PROYECTOField, value) != true)) {
                    this.DESCRIPCION_PROYECTOField = value;
                    this.RaisePropertyChanged("DESCRIPCION_PROYECTO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DIRECCION_PROYECTO {
            get {
                return this.DIRECCION_PROYECTOField;
            }
            set {
                if ((object.ReferenceEquals(this.DIRECCION_PROYECTOField, value) != true)) {
                    this.DIRECCION_PROYECTOField = value;
                    this.RaisePropertyChanged("DIRECCION_PROYECTO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ID_EMPRESA {
            get {
                return this.ID_EMPRESAField;
            }
            set {
                if ((this.ID_EMPRESAField.Equals(value) != true)) {
                    this.ID_EMPRESAField = value;
                    this.RaisePropertyChanged("ID_EMPRESA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_PROYECTO {
            get {
                return this.ID_PROYECTOField;
            }
            set {
                if ((this.ID_PROYECTOField.Equals(value) != true)) {
                    this.ID_PROYECTOField = value;
                    this.RaisePropertyChanged("ID_PROYECTO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LATITUD_PROYECTO {
            get {
                return this.LATITUD_PROYECTOField;
            }
            set {
                if ((object.ReferenceEquals(this.LATITUD_PROYECTOField, value) != true)) {
                    this.LATITUD_PROYECTOField = value;
                    this.RaisePropertyChanged("LATITUD_PROYECTO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LONGITUD_PROYECTO {
            get {
                return this.LONGITUD_PROYECTOField;
            }
            set {
                if ((object.ReferenceEquals(this.LONGITUD_PROYECTOField, value) != true)) {
                    this.LONGITUD_PROYECTOField = value;
                    this.RaisePropertyChanged("LONGITUD_PROYECTO");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Tarea", Namespace="http://schemas.datacontract.org/2004/07/HuelleroServer")]
    [System.SerializableAttribute()]
    public class Tarea : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DESCRIPCION_TAREAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ID_EMPRESAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_TAREAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<short> TIPO_TAREAField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DESCRIPCION_TAREA {
            get {
                return this.DESCRIPCION_TAREAField;
            }
            set {
                if ((object.ReferenceEquals(this.DESCRIPCION_TAREAField, value) != true)) {
                    this.DESCRIPCION_TAREAField = value;
                    this.RaisePropertyChanged("DESCRIPCION_TAREA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ID_EMPRESA {
            get {
                return this.ID_EMPRESAField;
            }
            set {
                if ((this.ID_EMPRESAField.Equals(value) != true)) {
                    this.ID_EMPRESAField = value;
                    this.RaisePropertyChanged("ID_EMPRESA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_TAREA {
            get {
                return this.ID_TAREAField;
            }
            set {
                if ((this.ID_TAREAField.Equals(value) != true)) {
                    this.ID_TAREAField = value;
                    this.RaisePropertyChanged("ID_TAREA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> TIPO_TAREA {
            get {
                return this.TIPO_TAREAField;
            }
            set {
                if ((this.TIPO_TAREAField.Equals(value) != true)) {
                    this.TIPO_TAREAField = value;
                    this.RaisePropertyChanged("TIPO_TAREA");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Actividad", Namespace="http://schemas.datacontract.org/2004/07/HuelleroServer")]
    [System.SerializableAttribute()]
    public class Actividad : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> ACTIVIDAD_ENVIADA_QUICKBOOKField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> ACTIVIDAD_VIGENTEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string COMENTARIO_ACTIVIDADField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DESCRIPCION_PROYECTOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DIA_BASE_ACTIVIDADField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> FECHA_FIN_ACTIVIDADField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FECHA_FIN_ACTIVIDAD_ES_MODIFICADOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> FECHA_INICIO_ACTIVIDADField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FECHA_INICIO_ACTIVIDAD_ES_MODIFICADOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HORAS_TRABAJADASField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HORAS_TRABAJADAS_ES_MANUALField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ID_ACTIVIDADField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> ID_JORNADAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> ID_MARCA_FINField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> ID_MARCA_INICIOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ID_PROYECTOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ID_TAREAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ID_TIPO_PERMISO_ACTIVIDADField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_USUARIOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ORIGEN_ACTIVIDADField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> ACTIVIDAD_ENVIADA_QUICKBOOK {
            get {
                return this.ACTIVIDAD_ENVIADA_QUICKBOOKField;
            }
            set {
                if ((this.ACTIVIDAD_ENVIADA_QUICKBOOKField.Equals(value) != true)) {
                    this.ACTIVIDAD_ENVIADA_QUICKBOOKField = value;
                    this.RaisePropertyChanged("ACTIVIDAD_ENVIADA_QUICKBOOK");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> ACTIVIDAD_VIGENTE {
            get {
                return this.ACTIVIDAD_VIGENTEField;
            }
            set {
                if ((this.ACTIVIDAD_VIGENTEField.Equals(value) != true)) {
                    this.ACTIVIDAD_VIGENTEField = value;
                    this.RaisePropertyChanged("ACTIVIDAD_VIGENTE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string COMENTARIO_ACTIVIDAD {
            get {
                return this.COMENTARIO_ACTIVIDADField;
            }
            set {
                if ((object.ReferenceEquals(this.COMENTARIO_ACTIVIDADField, value) != true)) {
                    this.COMENTARIO_ACTIVIDADField = value;
                    this.RaisePropertyChanged("COMENTARIO_ACTIVIDAD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DESCRIPCION_PROYECTO {
            get {
                return this.DESCRIPCION_PROYECTOField;
            }
            set {
                if ((object.ReferenceEquals(this.DESCRIPCION_PROYECTOField, value) != true)) {
                    this.DESCRIPCION_PROYECTOField = value;
                    this.RaisePropertyChanged("DESCRIPCION_PROYECTO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DIA_BASE_ACTIVIDAD {
            get {
                return this.DIA_BASE_ACTIVIDADField;
            }
            set {
                if ((this.DIA_BASE_ACTIVIDADField.Equals(value) != true)) {
                    this.DIA_BASE_ACTIVIDADField = value;
                    this.RaisePropertyChanged("DIA_BASE_ACTIVIDAD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> FECHA_FIN_ACTIVIDAD {
            get {
                return this.FECHA_FIN_ACTIVIDADField;
            }
            set {
                if ((this.FECHA_FIN_ACTIVIDADField.Equals(value) != true)) {
                    this.FECHA_FIN_ACTIVIDADField = value;
                    this.RaisePropertyChanged("FECHA_FIN_ACTIVIDAD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FECHA_FIN_ACTIVIDAD_ES_MODIFICADO {
            get {
                return this.FECHA_FIN_ACTIVIDAD_ES_MODIFICADOField;
            }
            set {
                if ((this.FECHA_FIN_ACTIVIDAD_ES_MODIFICADOField.Equals(value) != true)) {
                    this.FECHA_FIN_ACTIVIDAD_ES_MODIFICADOField = value;
                    this.RaisePropertyChanged("FECHA_FIN_ACTIVIDAD_ES_MODIFICADO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> FECHA_INICIO_ACTIVIDAD {
            get {
                return this.FECHA_INICIO_ACTIVIDADField;
            }
            set {
                if ((this.FECHA_INICIO_ACTIVIDADField.Equals(value) != true)) {
                    this.FECHA_INICIO_ACTIVIDADField = value;
                    this.RaisePropertyChanged("FECHA_INICIO_ACTIVIDAD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FECHA_INICIO_ACTIVIDAD_ES_MODIFICADO {
            get {
                return this.FECHA_INICIO_ACTIVIDAD_ES_MODIFICADOField;
            }
            set {
                if ((this.FECHA_INICIO_ACTIVIDAD_ES_MODIFICADOField.Equals(value) != true)) {
                    this.FECHA_INICIO_ACTIVIDAD_ES_MODIFICADOField = value;
                    this.RaisePropertyChanged("FECHA_INICIO_ACTIVIDAD_ES_MODIFICADO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HORAS_TRABAJADAS {
            get {
                return this.HORAS_TRABAJADASField;
            }
            set {
                if ((object.ReferenceEquals(this.HORAS_TRABAJADASField, value) != true)) {
                    this.HORAS_TRABAJADASField = value;
                    this.RaisePropertyChanged("HORAS_TRABAJADAS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HORAS_TRABAJADAS_ES_MANUAL {
            get {
                return this.HORAS_TRABAJADAS_ES_MANUALField;
            }
            set {
                if ((this.HORAS_TRABAJADAS_ES_MANUALField.Equals(value) != true)) {
                    this.HORAS_TRABAJADAS_ES_MANUALField = value;
                    this.RaisePropertyChanged("HORAS_TRABAJADAS_ES_MANUAL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ID_ACTIVIDAD {
            get {
                return this.ID_ACTIVIDADField;
            }
            set {
                if ((this.ID_ACTIVIDADField.Equals(value) != true)) {
                    this.ID_ACTIVIDADField = value;
                    this.RaisePropertyChanged("ID_ACTIVIDAD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> ID_JORNADA {
            get {
                return this.ID_JORNADAField;
            }
            set {
                if ((this.ID_JORNADAField.Equals(value) != true)) {
                    this.ID_JORNADAField = value;
                    this.RaisePropertyChanged("ID_JORNADA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> ID_MARCA_FIN {
            get {
                return this.ID_MARCA_FINField;
            }
            set {
                if ((this.ID_MARCA_FINField.Equals(value) != true)) {
                    this.ID_MARCA_FINField = value;
                    this.RaisePropertyChanged("ID_MARCA_FIN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> ID_MARCA_INICIO {
            get {
                return this.ID_MARCA_INICIOField;
            }
            set {
                if ((this.ID_MARCA_INICIOField.Equals(value) != true)) {
                    this.ID_MARCA_INICIOField = value;
                    this.RaisePropertyChanged("ID_MARCA_INICIO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_PROYECTO {
            get {
                return this.ID_PROYECTOField;
            }
            set {
                if ((this.ID_PROYECTOField.Equals(value) != true)) {
                    this.ID_PROYECTOField = value;
                    this.RaisePropertyChanged("ID_PROYECTO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_TAREA {
            get {
                return this.ID_TAREAField;
            }
            set {
                if ((this.ID_TAREAField.Equals(value) != true)) {
                    this.ID_TAREAField = value;
                    this.RaisePropertyChanged("ID_TAREA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_TIPO_PERMISO_ACTIVIDAD {
            get {
                return this.ID_TIPO_PERMISO_ACTIVIDADField;
            }
            set {
                if ((this.ID_TIPO_PERMISO_ACTIVIDADField.Equals(value) != true)) {
                    this.ID_TIPO_PERMISO_ACTIVIDADField = value;
                    this.RaisePropertyChanged("ID_TIPO_PERMISO_ACTIVIDAD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_USUARIO {
            get {
                return this.ID_USUARIOField;
            }
            set {
                if ((this.ID_USUARIOField.Equals(value) != true)) {
                    this.ID_USUARIOField = value;
                    this.RaisePropertyChanged("ID_USUARIO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ORIGEN_ACTIVIDAD {
            get {
                return this.ORIGEN_ACTIVIDADField;
            }
            set {
                if ((object.ReferenceEquals(this.ORIGEN_ACTIVIDADField, value) != true)) {
                    this.ORIGEN_ACTIVIDADField = value;
                    this.RaisePropertyChanged("ORIGEN_ACTIVIDAD");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
