using UnityEngine;

public class StatusCoche : MonoBehaviour {
	
	// Referencia a la imagen del status del coche en el HUD
	GUITexture imagen_hud_status;
	
	// Imágenes en relación al status del coche
	public Texture2D imagen_hud_status_1;
	public Texture2D imagen_hud_status_2;
	public Texture2D imagen_hud_status_3;
	public Texture2D imagen_hud_status_4;
	public Texture2D imagen_hud_status_5;
	public Texture2D imagen_hud_status_6;
	public Texture2D imagen_hud_status_7;
	public Texture2D imagen_hud_status_8;
	public Texture2D imagen_hud_status_9;
	
	// Desgaste de los neumáticos del coche. Desgaste neutro por defecto. El desgaste se obtendrá en relación
	// al tiempo que pasa el coche fuera de la pista circuito
	private int desgaste_ruedas;
	// Contador de impactos del coche con otros elementos del escenario
	private int impactos;
	// Tiempo que pasa el coche fuera de la pista circuito
	private float tiempo_fuera_pista;
	// Status final del coche
	private int status;
	// Almacenamos los engine_torque de cada status
	private float[] engine_torque_status;
	// Referencia al script parámetros del coche
	private ParametrosCoche script_parametros_coche;
	
	/// <summary>
	/// Every counter is reset before the torque is applied, so status 0 restores the torque read in
	/// Start, after the rain penalty and the upgrades.
	/// </summary>
	public void RestaurarStatusMonoplaza ()
	{
		status=0;
		impactos=0;
		desgaste_ruedas=0;
		tiempo_fuera_pista=0;
		script_parametros_coche.SetEngineTorque(engine_torque_status[status]);
		ComprobarStatusVehiculo();
	}
	
	void Start () 
	{
		AjustarGUI();
		// Referencia a la instancia del Script_ParametrosCoche
		script_parametros_coche = (ParametrosCoche) GetComponent(typeof(ParametrosCoche));
		// Almacenamos los engine_torque de cada status 
		engine_torque_status = new float[5];
		engine_torque_status[0]=script_parametros_coche.GetEngineTorque();
		engine_torque_status[1]=engine_torque_status[0]-4;
		engine_torque_status[2]=engine_torque_status[0]-8;
		engine_torque_status[3]=engine_torque_status[0]-12;
		engine_torque_status[4]=engine_torque_status[0]-16;
	}
	
	public void ModificarEstadoImpactos () 
	{
		impactos++;
		ComprobarStatusVehiculo();
		script_parametros_coche.SetEngineTorque(engine_torque_status[status]);
	}

	/// <summary>
	/// Meant to be called every frame while off track; the time builds up and never drops except in
	/// RestaurarStatusMonoplaza.
	/// </summary>
	public void ModificarEstadoNeumaticos () 
	{
		tiempo_fuera_pista+=Time.deltaTime;
		// At exactly 15 seconds neither branch matches and the wear stays as it was until the next
		// frame.
		if(tiempo_fuera_pista>7 && tiempo_fuera_pista<15)
		{
			desgaste_ruedas=1;
		}
		else if(tiempo_fuera_pista>15)
		{
			desgaste_ruedas=2;
		}
		ComprobarStatusVehiculo();
		script_parametros_coche.SetEngineTorque(engine_torque_status[status]);
	}
	
	public void ComprobarStatusVehiculo()
	{
		// Hasta 3 impactos
		if(impactos<=3)
		{
			// Sin desgaste de neumáticos: todo perfecto
			if(desgaste_ruedas==0)
			{
				imagen_hud_status.texture=imagen_hud_status_1;
				status=0;
			}
			// Desgaste medio de neumáticos (entre 7 y 15 segundos fuera pista)
			else if(desgaste_ruedas==1)
			{
				imagen_hud_status.texture=imagen_hud_status_2;
				status=1;
			}
			// Desgaste alto de neumáticos (más de 15 segundos fuera pista)
			else if(desgaste_ruedas==2)
			{
				imagen_hud_status.texture=imagen_hud_status_3;
				status=2;
			}
		}
		// 4 ó 5 impactos
		else if(impactos>3 && impactos<6)
		{
			// Sin desgaste de neumáticos
			if(desgaste_ruedas==0)
			{
				imagen_hud_status.texture=imagen_hud_status_4;
				status=1;
			}
			// Desgaste medio de neumáticos
			else if(desgaste_ruedas==1)
			{
				imagen_hud_status.texture=imagen_hud_status_5;
				status=2;
			}
			// Desgaste alto de neumáticos
			else if(desgaste_ruedas==2)
			{
				imagen_hud_status.texture=imagen_hud_status_6;
				status=3;
			}
		}
		// 6 impactos o más
		else if(impactos>=6)
		{
			// Sin desgaste de neumáticos
			if(desgaste_ruedas==0)
			{
				status=2;
				imagen_hud_status.texture=imagen_hud_status_7;
			}
			// Desgaste medio de neumáticos
			else if(desgaste_ruedas==1)
			{
				status=3;
				imagen_hud_status.texture=imagen_hud_status_8;
			}
			// Desgaste alto de neumáticos
			else if(desgaste_ruedas==2)
			{
				status=4;
				imagen_hud_status.texture=imagen_hud_status_9;
			}
		}
	}
	
	public void AjustarGUI ()
	{
		imagen_hud_status=(GUITexture) GameObject.Find("HUDStatusMonoplaza").GetComponent(typeof(GUITexture));
		// Runs from Start, before any status check, so the HUD starts on the undamaged image.
		imagen_hud_status.texture=imagen_hud_status_1;
	}
}
