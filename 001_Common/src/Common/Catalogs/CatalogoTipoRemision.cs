/*
 * Remission type with id and description, plus a client id and an address id stored as its
 * defaults.
 */
using System;

namespace Common.Catalogs
{
    public class CatalogoTipoRemision
    {
        public int idTipo { get; set; }

        public String descripcion { get; set; }

        public long idClienteDefault { get; set; }

        public long idDomicilioDefault { get; set; }

        public CatalogoTipoRemision(){ }

    }
}
