namespace DAO.Service.Impl.HuelleroServer {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Jornada", Namespace="http://schemas.datacontract.org/2004/07/HuelleroServer")]
    [System.SerializableAttribute()]
    public class Jornada : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string COMENTARIO_JORNADAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string COMENTARIO_PERMISO_JORNADAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DURACION_LUNCHField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ESTA_VALIDADOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ES_CIERRE_AUTOMATICOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime FECHA_FIN_JORNADAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FECHA_FIN_JORNADA_ES_MODIFICADOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> FECHA_FIN_LUNCHField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime FECHA_INICIO_JORNADAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FECHA_INICIO_JORNADA_ES_MODIFICADOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> FECHA_INICIO_LUNCHField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HORAS_BREAK_JORNADAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HORAS_TRABAJADAS_JORNADAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HORAS_TRABAJADAS_JORNADA_ES_MANUALField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ID_JORNADAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> ID_MARCA_FINField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> ID_MARCA_INICIOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ID_TIPO_PERMISO_JORNADAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_USUARIOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> JORNADA_ENVIADA_QUICKBOOKField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool JORNADA_ES_MANUALField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool JORNADA_VIGENTEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ORIGEN_JORNADAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> PERMISO_SIN_HORARIOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> SOLO_POR_HORASField;
        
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
        public string COMENTARIO_JORNADA {
            get {
                return this.COMENTARIO_JORNADAField;
            }
            set {
                if ((object.ReferenceEquals(this.COMENTARIO_JORNADAField, value) != true)) {
                    this.COMENTARIO_JORNADAField = value;
                    this.RaisePropertyChanged("COMENTARIO_JORNADA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string COMENTARIO_PERMISO_JORNADA {
            get {
                return this.COMENTARIO_PERMISO_JORNADAField;
            }
            set {
                if ((object.ReferenceEquals(this.COMENTARIO_PERMISO_JORNADAField, value) != true)) {
                    this.COMENTARIO_PERMISO_JORNADAField = value;
                    this.RaisePropertyChanged("COMENTARIO_PERMISO_JORNADA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DURACION_LUNCH {
            get {
                return this.DURACION_LUNCHField;
            }
            set {
                if ((object.ReferenceEquals(this.DURACION_LUNCHField, value) != true)) {
                    this.DURACION_LUNCHField = value;
                    this.RaisePropertyChanged("DURACION_LUNCH");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ESTA_VALIDADO {
            get {
                return this.ESTA_VALIDADOField;
            }
            set {
                if ((this.ESTA_VALIDADOField.Equals(value) != true)) {
                    this.ESTA_VALIDADOField = value;
                    this.RaisePropertyChanged("ESTA_VALIDADO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ES_CIERRE_AUTOMATICO {
            get {
                return this.ES_CIERRE_AUTOMATICOField;
            }
            set {
                if ((this.ES_CIERRE_AUTOMATICOField.Equals(value) != true)) {
                    this.ES_CIERRE_AUTOMATICOField = value;
                    this.RaisePropertyChanged("ES_CIERRE_AUTOMATICO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime FECHA_FIN_JORNADA {
            get {
                return this.FECHA_FIN_JORNADAField;
            }
            set {
                if ((this.FECHA_FIN_JORNADAField.Equals(value) != true)) {
                    this.FECHA_FIN_JORNADAField = value;
                    this.RaisePropertyChanged("FECHA_FIN_JORNADA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FECHA_FIN_JORNADA_ES_MODIFICADO {
            get {
                return this.FECHA_FIN_JORNADA_ES_MODIFICADOField;
            }
            set {
                if ((this.FECHA_FIN_JORNADA_ES_MODIFICADOField.Equals(value) != true)) {
                    this.FECHA_FIN_JORNADA_ES_MODIFICADOField = value;
                    this.RaisePropertyChanged("FECHA_FIN_JORNADA_ES_MODIFICADO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> FECHA_FIN_LUNCH {
            get {
                return this.FECHA_FIN_LUNCHField;
            }
            set {
                if ((this.FECHA_FIN_LUNCHField.Equals(value) != true)) {
                    this.FECHA_FIN_LUNCHField = value;
                    this.RaisePropertyChanged("FECHA_FIN_LUNCH");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime FECHA_INICIO_JORNADA {
            get {
                return this.FECHA_INICIO_JORNADAField;
            }
            set {
                if ((this.FECHA_INICIO_JORNADAField.Equals(value) != true)) {
                    this.FECHA_INICIO_JORNADAField = value;
                    this.RaisePropertyChanged("FECHA_INICIO_JORNADA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FECHA_INICIO_JORNADA_ES_MODIFICADO {
            get {
                return this.FECHA_INICIO_JORNADA_ES_MODIFICADOField;
            }
            set {
                if ((this.FECHA_INICIO_JORNADA_ES_MODIFICADOField.Equals(value) != true)) {
                    this.FECHA_INICIO_JORNADA_ES_MODIFICADOField = value;
                    this.RaisePropertyChanged("FECHA_INICIO_JORNADA_ES_MODIFICADO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> FECHA_INICIO_LUNCH {
            get {
                return this.FECHA_INICIO_LUNCHField;
            }
            set {
                if ((this.FECHA_INICIO_LUNCHField.Equals(value) != true)) {
                    this.FECHA_INICIO_LUNCHField = value;
                    this.RaisePropertyChanged("FECHA_INICIO_LUNCH");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HORAS_BREAK_JORNADA {
            get {
                return this.HORAS_BREAK_JORNADAField;
            }
            set {
                if ((object.ReferenceEquals(this.HORAS_BREAK_JORNADAField, value) != true)) {
                    this.HORAS_BREAK_JORNADAField = value;
                    this.RaisePropertyChanged("HORAS_BREAK_JORNADA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HORAS_TRABAJADAS_JORNADA {
            get {
                return this.HORAS_TRABAJADAS_JORNADAField;
            }
            set {
                if ((object.ReferenceEquals(this.HORAS_TRABAJADAS_JORNADAField, value) != true)) {
                    this.HORAS_TRABAJADAS_JORNADAField = value;
                    this.RaisePropertyChanged("HORAS_TRABAJADAS_JORNADA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HORAS_TRABAJADAS_JORNADA_ES_MANUAL {
            get {
                return this.HORAS_TRABAJADAS_JORNADA_ES_MANUALField;
            }
            set {
                if ((this.HORAS_TRABAJADAS_JORNADA_ES_MANUALField.Equals(value) != true)) {
                    this.HORAS_TRABAJADAS_JORNADA_ES_MANUALField = value;
                    this.RaisePropertyChanged("HORAS_TRABAJADAS_JORNADA_ES_MANUAL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ID_JORNADA {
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
        public System.Nullable<int> ID_TIPO_PERMISO_JORNADA {
            get {
                return this.ID_TIPO_PERMISO_JORNADAField;
            }
            set {
                if ((this.ID_TIPO_PERMISO_JORNADAField.Equals(value) != true)) {
                    this.ID_TIPO_PERMISO_JORNADAField = value;
                    this.RaisePropertyChanged("ID_TIPO_PERMISO_JORNADA");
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
        public System.Nullable<bool> JORNADA_ENVIADA_QUICKBOOK {
            get {
                return this.JORNADA_ENVIADA_QUICKBOOKField;
            }
            set {
                if ((this.JORNADA_ENVIADA_QUICKBOOKField.Equals(value) != true)) {
                    this.JORNADA_ENVIADA_QUICKBOOKField = value;
                    this.RaisePropertyChanged("JORNADA_ENVIADA_QUICKBOOK");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool JORNADA_ES_MANUAL {
            get {
                return this.JORNADA_ES_MANUALField;
            }
            set {
                if ((this.JORNADA_ES_MANUALField.Equals(value) != true)) {
                    this.JORNADA_ES_MANUALField = value;
                    this.RaisePropertyChanged("JORNADA_ES_MANUAL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool JORNADA_VIGENTE {
            get {
                return this.JORNADA_VIGENTEField;
            }
            set {
                if ((this.JORNADA_VIGENTEField.Equals(value) != true)) {
                    this.JORNADA_VIGENTEField = value;
                    this.RaisePropertyChanged("JORNADA_VIGENTE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ORIGEN_JORNADA {
            get {
                return this.ORIGEN_JORNADAField;
            }
            set {
                if ((object.ReferenceEquals(this.ORIGEN_JORNADAField, value) != true)) {
                    this.ORIGEN_JORNADAField = value;
                    this.RaisePropertyChanged("ORIGEN_JORNADA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> PERMISO_SIN_HORARIO {
            get {
                return this.PERMISO_SIN_HORARIOField;
            }
            set {
                if ((this.PERMISO_SIN_HORARIOField.Equals(value) != true)) {
                    this.PERMISO_SIN_HORARIOField = value;
                    this.RaisePropertyChanged("PERMISO_SIN_HORARIO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> SOLO_POR_HORAS {
            get {
                return this.SOLO_POR_HORASField;
            }
            set {
                if ((this.SOLO_POR_HORASField.Equals(value) != true)) {
                    this.SOLO_POR_HORASField = value;
                    this.RaisePropertyChanged("SOLO_POR_HORAS");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class HuelleroServerClient : System.ServiceModel.ClientBase<IHuelleroServer>, IHuelleroServer {
        
        public HuelleroServerClient() {
        }
        
        public HuelleroServerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public HuelleroServerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public HuelleroServerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public HuelleroServerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Schedule[] ObtenerTurnosHorarios(System.DateTime fechaReferencia, string ID_PUBLICO_HUELLERO) {
            return base.Channel.ObtenerTurnosHorarios(fechaReferencia, ID_PUBLICO_HUELLERO);
        }
        
        public Schedule[] ObtenerTurnosHorarios2(System.DateTime fechaReferencia, string ID_PUBLICO_HUELLERO, int[] idUsuario) {
            return base.Channel.ObtenerTurnosHorarios2(fechaReferencia, ID_PUBLICO_HUELLERO, idUsuario);
        }
        
        public Schedule[] ObtenerTurnosHorariosUsuario(System.DateTime fechaReferencia, string rut_usuario) {
            return base.Channel.ObtenerTurnosHorariosUsuario(fechaReferencia, rut_usuario);
        }
        
        public Usuario ObtenerUsuario(string RUT_USUARIO, string ID_PUBLICO_HUELLERO) {
            return base.Channel.ObtenerUsuario(RUT_USUARIO, ID_PUBLICO_HUELLERO);
        }
        
        public void GuardarEnrolamiento(Enrolamiento enrolamiento) {
            base.Channel.GuardarEnrolamiento(enrolamiento);
        }
        
        public void RegistrarMarcas(Marca[] marcas) {
            base.Channel.RegistrarMarcas(marcas);
        }
        
        public long RegistrarMarca(Marca marca) {
            return base.Channel.RegistrarMarca(marca);
        }
        
        public void SincronizarUsuarios(string sn_reloj_control, string[] ruts) {
            base.Channel.SincronizarUsuarios(sn_reloj_control, ruts);
        }
        
        public System.DateTime SincronizarHora(string codigoHuellero) {
            return base.Channel.SincronizarHora(codigoHuellero);
        }
        
        public int puedeMarcarEnHorarioLanvolio(int idUsuario) {
            return base.Channel.puedeMarcarEnHorarioLanvolio(idUsuario);
        }
        
        public Datos ObtenerDatosUsuariosTotalesHuellero(string ID_PUBLICO_HUELLERO, bool incluyeEnrolamiento, int[] usuariosHuellero, string privateType, string version) {
            return base.Channel.ObtenerDatosUsuariosTotalesHuellero(ID_PUBLICO_HUELLERO, incluyeEnrolamiento, usuariosHuellero, privateType, version);
        }
        
        public Datos ObtenerDatosUsuariosTotalesHuellero_Dividido(string ID_PUBLICO_HUELLERO, bool incluyeEnrolamiento, int[] usuariosHuellero, int packetSize, int packetNumber) {
            return base.Channel.ObtenerDatosUsuariosTotalesHuellero_Dividido(ID_PUBLICO_HUELLERO, incluyeEnrolamiento, usuariosHuellero, packetSize, packetNumber);
        }
        
        public void RegistrarIntentosFallidos(IntentoMarcaje[] intentos) {
            base.Channel.RegistrarIntentosFallidos(intentos);
        }
        
        public ProyectosTareas obtenerProyectosTareas(long idempresa) {
            return base.Channel.obtenerProyectosTareas(idempresa);
        }
        
        public long editarActividad(Actividad actividad) {
            return base.Channel.editarActividad(actividad);
        }
        
        public long editarJornada(Jornada jornada) {
            return base.Channel.editarJornada(jornada);
        }
        
        public int umbralDobleMarca(string codigoHuellero) {
            return base.Channel.umbralDobleMarca(codigoHuellero);
        }
    }
}
