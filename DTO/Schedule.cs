/*
 * Holds a user id as a plain int, two DateTime values and a description string.
 */
using System;

namespace DTO
{
    public class Schedule : AbstractCommonDTO
    {
        public virtual int ID_USUARIO {get;set;}
        public virtual DateTime HORA_ENTRADA {get;set;}
        public virtual DateTime HORA_SALIDA { get; set; }
        public virtual string DESCRIPCION { get; set; }
    }
}
