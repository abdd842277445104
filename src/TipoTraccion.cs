// Tipo de tracción del coche
public enum TipoTraccion { Traccion_4x4, Traccion_trasera, Traccion_delantera }
