/*
 * Seven actions, numbered 0 (GUARDAR) to 6 (CANCELAR). Reordering them changes each member's
 * integer value.
 */
namespace Common.ValueObjects
{
    public enum AccionesEnvio { GUARDAR, IMPRIMIR, CARGAR, EN_RUTA, ENTREGAR, BLOQUEAR, CANCELAR }
}
