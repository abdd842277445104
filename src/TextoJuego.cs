/*
 * Holds the game's Spanish and English interface texts in two-element arrays, with Spanish at
 * index 0 and English at index 1, and keeps one plain static string per array holding the text for
 * the current language. The plain strings start out in Spanish and change only when
 * EstablecerIdioma runs. That method picks the index from the system language and reassigns every
 * plain string from its array. Code that reads the plain strings should call EstablecerIdioma
 * first, or it gets the Spanish text whatever the device language is.
 */
using System;
using UnityEngine;

// <summary>
// Clase utilizada para modificar variables globales que estan fuera de la aplicación, como por ejemplo idiomas,
// Crea variables con longitud del array en cuestión, en este caso idiomas
// </summary>
[System.Serializable]
public class TextoJuego : MonoBehaviour
{
	/// <summary>
	/// This is the index into every array_ field. It stays 0, which is Spanish, until
	/// EstablecerIdioma runs, because static ints start at zero.
	/// </summary>
	public static int indice_idioma; 
	
	
	/// <summary>
	/// Every array uses the same order of languages. Any index that EstablecerIdioma can pick must
	/// exist in every array, or the reassignment throws IndexOutOfRangeException partway through
	/// and leaves the texts in mixed languages.
	/// </summary>
	public static string[] array_titulo_menu_principal = new string[]{"Drift & Rally - Conduccion Extrema" , "Drift & Rally - Extreme driving"};
	
	public static string[] array_ajustes_control = new string[]{"Ajustes de Control" , "Control settings"};
	
	public static string[] array_logros_y_estadisticas = new string[]{"Logros" , "Achievements"};
	
	/// <summary>
	/// This title and the button label below hold nearly the same text but are separate entries, so
	/// a wording change has to be made in both.
	/// </summary>
	public static string[] array_reglajes_caja_cambios = new string[]{"Reglajes Caja Cambios" , "GearBox Setting"};
	
	public static string[] array_boton_reglajes_caja_cambios = new string[]{"Reglajes caja de cambios" , "Gearbox setting" };
	
	public static string[] array_boton_salir = new string[]{"Salir" , "Exit"};
	
	public static string[] array_boton_continuar = new string[]{"Continuar" , "Continue"};
	
	public static string[] array_boton_guardar_configuracion = new string[]{"Guardar configuracion" , "Save setting"};
	
	public static string[] array_boton_atras = new string[]{"Atras" , "Back"};
	
	public static string[] array_velocidad_maxima = new string[]{"Velocidad maxima" , "Top speed"};
	
	public static string[] array_caja_cambios = new string[]{"Caja Cambios" , "Gear Box"};
	
	public static string[] array_potencia = new string[]{"Potencia" , "Engine power"};
	
	public static string[] array_peso = new string[]{"Peso" , "Weight"};
	
	public static string[] array_botones = new string[]{"Botones" , "Buttons"};
	
	public static string[] array_acelerometro = new string[]{"Acelerometro" , "Accelerometer"};
	
	public static string[] array_volante = new string[]{"Volante" , "Steering wheel"};
	
	/// <summary>
	/// The same text is used in both languages apart from the word itself.
	/// </summary>
	public static string[] array_final_carrera = new string[]{"Final!!" , "Finish!!"};
	
	public static string[] array_carreras_disputadas = new string[]{"Numero Carreras" , "Race number" };
	
	public static string[] array_carreras_con_tres_estrellas_conseguidas = new string[]{"3 Estrellas" , "3 Stars" };
	
	public static string[] array_carreras_con_dos_estrellas_conseguidas = new string[]{"2 Estrellas" , "2 Stars" };
	
	/// <summary>
	/// The text is fixed per language and does not change with the number of stars.
	/// </summary>
	public static string[] array_carreras_con_una_estrellas_conseguidas = new string[]{"1 Estrellas" , "1 Stars" };
	
	public static string[] array_carreras_con_cero_estrellas_conseguidas = new string[]{"0 Estrellas" , "0 Stars" };
	
	public static string[] array_estrellas_totales_conseguidas = new string[]{"Total Estrellas" , "Total Stars" };
	
	public static string[] array_categoria_piloto = new string[]{"Puntuacion del Piloto" , "Pilot average" };
	
	public static string[] array_cargando = new string[]{"Cargando..." , "Loading..." };
	
	public static string[] array_presenta = new string[]{"Presenta" , "Presents"};
	
	/// <summary>
	/// The English label is shortened while the Spanish one is written out in full, so the two
	/// languages need different widths.
	/// </summary>
	public static string[] array_experiencia = new string[]{"Experiencia:" , "EXP:"};
	
	public static string[] array_experiencia_ganada = new string[]{"Experiencia ganada:" , "EXP won:"};
	
	public static string[] array_experiencia_total = new string[]{"Experiencia total:" , "Total EXP:"};
	
	/// <summary>
	/// In spite of the field name, both entries say that time has run out.
	/// </summary>
	public static string[] array_descalificado = new string[]{"Tiempo finalizado" , "Time is up"};
	
	public static string[] array_restaurar_configuracion = new string[]{"Restaurar" , "Restore"};
	
	/// <summary>
	/// Only the Spanish entry has a \n, so it takes two lines while the English one takes one.
	/// </summary>
	public static string[] array_ayuda_direccion = new string[]{"Asistencia en la \ndireccion" , "Steering Assist"};
	
	public static string[] array_marcha = new string[]{"Marcha" , "Gear"};
	
	public static string[] array_tiempo = new string[]{"Tiempo" , "Time"};
	
	public static string[] array_mensaje_escena_precarga = new string[]{"Creando escenario" , "Creating scenery"};
	
	/// <summary>
	/// Both entries contain a \n, so this message always spans two lines.
	/// </summary>
	public static string[] array_mensaje_inicio_partida = new string[]{"Completa los Checkpoints\nantes de que se acabe el tiempo" , "Complete the checkpoints\nbefore the time runs out"};
	
	/// <summary>
	/// Static initializers run in the order they appear in the class, so the arrays above exist
	/// before these copies read index 0. Moving a copy above its array would read a null array and
	/// throw when the class is first used.
	/// </summary>
	public static string titulo_menu_principal = array_titulo_menu_principal[0];
	
	public static string ajustes_control = array_ajustes_control[0];
	
	public static string logros_y_estadisticas = array_logros_y_estadisticas[0];
	
	public static string reglajes_caja_cambios = array_reglajes_caja_cambios[0];
	
	public static string boton_reglajes_caja_cambios = array_boton_reglajes_caja_cambios[0];
	
	public static string boton_salir = array_boton_salir[0];
	
	public static string boton_continuar = array_boton_continuar[0];
	
	public static string boton_guardar_configuracion = array_boton_guardar_configuracion[0];
	
	public static string boton_atras = array_boton_atras[0];
	
	public static string velocidad_maxima = array_velocidad_maxima[0];
	
	public static string caja_cambios = array_caja_cambios[0];
	
	public static string potencia = array_potencia[0];
	
	public static string peso = array_peso[0];
	
	public static string botones = array_botones[0];
	
	public static string acelerometro = array_acelerometro[0];
	
	public static string volante = array_volante[0];
	
	/// <summary>
	/// Like every copy here, this one starts in Spanish whatever the system language is.
	/// </summary>
	public static string final_carrera = array_final_carrera[0];
	
	public static string carreras_disputadas = array_carreras_disputadas[0];
	
	public static string carreras_con_tres_estrellas_conseguidas = array_carreras_con_tres_estrellas_conseguidas[0];
	
	public static string carreras_con_dos_estrellas_conseguidas = array_carreras_con_dos_estrellas_conseguidas[0];
	
	public static string carreras_con_una_estrellas_conseguidas = array_carreras_con_una_estrellas_conseguidas[0];
	
	public static string carreras_con_cero_estrellas_conseguidas = array_carreras_con_cero_estrellas_conseguidas[0];
	
	public static string estrellas_totales_conseguidas = array_estrellas_totales_conseguidas[0];
	
	public static string categoria_piloto = array_categoria_piloto[0];
	
	public static string cargando = array_cargando[0];
	
	public static string presenta = array_presenta[0];
	
	public static string experiencia = array_experiencia[0];
	
	public static string experiencia_ganada = array_experiencia_ganada[0];
	
	public static string experiencia_total = array_experiencia_total[0];
	
	public static string descalificado = array_descalificado[0];
	
	public static string restaurar_configuracion = array_restaurar_configuracion[0];
	
	public static string ayuda_direccion = array_ayuda_direccion[0];
	
	public static string marcha = array_marcha[0];
	
	public static string tiempo = array_tiempo[0];
	
	public static string mensaje_escena_precarga = array_mensaje_escena_precarga[0];
	
	/// <summary>
	/// This is the last copy. Every copy needs a matching reassignment in EstablecerIdioma, or it
	/// stays in Spanish.
	/// </summary>
	public static string mensaje_inicio_partida = array_mensaje_inicio_partida[0];
	
	
// Establece todos los textos segun el idioma del sistema
		public static void EstablecerIdioma(){
			
			
			
			// Only SystemLanguage.Spanish gives index 0. Every other system language falls back to
			// English at index 1.
			if(Application.systemLanguage == SystemLanguage.Spanish) {
				
				indice_idioma = 0;
				
				}else{
					
					indice_idioma = 1;
					
					}
					
					
			// Each copy is reassigned from its array at the chosen index. Calling the method again
			// gives the same result while the system language stays the same.
			titulo_menu_principal = array_titulo_menu_principal[indice_idioma];
				
			ajustes_control = array_ajustes_control[indice_idioma];
				
			logros_y_estadisticas = array_logros_y_estadisticas[indice_idioma];
				
			reglajes_caja_cambios = array_reglajes_caja_cambios[indice_idioma];
				
			boton_reglajes_caja_cambios = array_boton_reglajes_caja_cambios[indice_idioma];
				
			boton_salir = array_boton_salir[indice_idioma];
				
			boton_continuar = array_boton_continuar[indice_idioma];
				
			boton_guardar_configuracion = array_boton_guardar_configuracion[indice_idioma];
				
			boton_atras = array_boton_atras[indice_idioma];
				
			velocidad_maxima = array_velocidad_maxima[indice_idioma];
				
			caja_cambios = array_caja_cambios[indice_idioma];
				
			potencia = array_potencia[indice_idioma];
				
			peso = array_peso[indice_idioma];
				
			botones = array_botones[indice_idioma];
				
			// Texts for the control options follow the gearbox and car stats in the same order as
			// the fields above.
			acelerometro  = array_acelerometro[indice_idioma];
				
			volante = array_volante[indice_idioma];
			
			final_carrera = array_final_carrera[indice_idioma];
				
			carreras_disputadas = array_carreras_disputadas[indice_idioma];
				
			carreras_con_tres_estrellas_conseguidas = array_carreras_con_tres_estrellas_conseguidas[indice_idioma];
				
			carreras_con_dos_estrellas_conseguidas = array_carreras_con_dos_estrellas_conseguidas[indice_idioma];
				
			carreras_con_una_estrellas_conseguidas = array_carreras_con_una_estrellas_conseguidas[indice_idioma];
				
			carreras_con_cero_estrellas_conseguidas = array_carreras_con_cero_estrellas_conseguidas[indice_idioma];
				
			estrellas_totales_conseguidas = array_estrellas_totales_conseguidas[indice_idioma];
				
			categoria_piloto = array_categoria_piloto[indice_idioma];
				
			// Any text read before this method runs keeps its Spanish value, loading messages
			// included.
			cargando = array_cargando[indice_idioma];
				
			presenta = array_presenta[indice_idioma];
				
			experiencia = array_experiencia[indice_idioma];
				
			experiencia_ganada = array_experiencia_ganada[indice_idioma];
				
			experiencia_total = array_experiencia_total[indice_idioma];
				
			descalificado = array_descalificado[indice_idioma];
				
			restaurar_configuracion = array_restaurar_configuracion[indice_idioma];
				
			ayuda_direccion = array_ayuda_direccion[indice_idioma];
				
			marcha = array_marcha[indice_idioma];
				
			tiempo = array_tiempo[indice_idioma];
				
			mensaje_escena_precarga = array_mensaje_escena_precarga[indice_idioma];
				
			// This is the last reassignment. A new text needs an array, a copy field and a line
			// here.
			mensaje_inicio_partida = array_mensaje_inicio_partida [indice_idioma];


			
    		}
}
