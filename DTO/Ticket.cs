/*
 * Flat record of strings and one DateTime with no Id. It neither derives from AbstractCommonDTO
 * nor references User, Group or RazonSocial, so all values are held as text or a date.
 */
using System;

namespace DTO
{
   public class Ticket
    {
        public virtual string Nombre {get;set;}
        public virtual string rutIdentificador {get;set;}
        public virtual string grupo {get;set;}
        public virtual DateTime fecha {get;set;}
        public virtual string tipoMarca {get;set;}
        public virtual string ModoMarca { get; set; }
        public virtual string validacion { get; set; }
        public virtual string Empresa { get; set; }
        public virtual string IdentificadorEmpresa { get; set; }
        public virtual string DireccionEmpresa { get; set; }

    }
}
