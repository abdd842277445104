// Conjunto de reglajes del coche
public enum TipoReglajes { Formula_1, Rally }
