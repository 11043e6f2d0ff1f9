/*
 * Carries the keys for validating a shipment at a branch: element kind and id, branch id, and the
 * ids of the validation and its products.
 */
using System;
using Common.ValueObjects;

namespace Common.Entities
{
    public class ValidarEnvioSucursal
    {
        public ElementoEnvioValidacion elementoValidacion { get; set; }
        public long idElemento { get; set; }
        public DateTime fechaCreacion { get; set; }
        public long idSucursal { get; set; }
        public long idEnvioValidacion { get; set; }
        public long idEnvioProductosValidacion { get; set; }
    }
}
