/*
 * Six categories, numbered 0 (AJUSTE) to 5 (REVISION).
 */
namespace Common.ValueObjects
{
    public enum ClasificacionRevisionRapida { AJUSTE, LIMPIEZA, REPARACION_MENOR, INSTALACION, ESTETICA, REVISION }
}
