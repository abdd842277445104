using UnityEngine;

public class Rueda : MonoBehaviour {
	
	// Collider asociado a esta rueda
	public WheelCollider wheel_collider_rueda;
	// Centro del collider de esta rueda
	Vector3 centro_collider_rueda;
	// Gameobject que posee la animación de giro de la rueda
	public GameObject rueda_rotacion_x;
	// Para almacenar los rayos lanzados de las ruedas
	RaycastHit hit;
	// Grados máximos de invertimiento a recorrer por la rueda
	float smooth=10;
	// ¿Rueda solo afectada por la rotación de pitch?
	public bool solo_giro;
	// Rigidbody del coche, debe estar en el inspector
	public Rigidbody rigidbody_car;
	// Velocidad de giro de la rueda
	public float velocidad_giro;

	void FixedUpdate () 
	{
		// Wheels with solo_giro keep their transform and only spin; the others are also placed and
		// steered from the collider.
		if(!solo_giro)
		{
			// Calculamos el centro de cada rueda 
			centro_collider_rueda = wheel_collider_rueda.transform.TransformPoint(wheel_collider_rueda.center);
			
			// Si las ruedas del coche colisionan con algún objeto, no quedan suspendidas a la mitad del aire
			if (Physics.Raycast (centro_collider_rueda, -wheel_collider_rueda.transform.up, out hit,wheel_collider_rueda.suspensionDistance + wheel_collider_rueda.radius)) 
				transform.position = hit.point + (wheel_collider_rueda.transform.up * wheel_collider_rueda.radius);
			else
				transform.position = centro_collider_rueda - (wheel_collider_rueda.transform.up * wheel_collider_rueda.suspensionDistance);
		
			// Máximo giro rotacional de la rueda
			// El doble de invertimiento de la rueda hace ver que aquí la rueda se comporta con una mejor suavidad
			transform.rotation= Quaternion.Lerp(transform.rotation, wheel_collider_rueda.transform.rotation * Quaternion.Euler(0, wheel_collider_rueda.steerAngle*2, 0), smooth * Time.fixedDeltaTime);
		}
		
		// Simulamos el giro de la rueda a una velocidad "mínima" que se incrementa en relación a la velocidad del coche
		// y a una determinada variable cuando estamos acelerando con el "stick"
		if(wheel_collider_rueda.rpm>0)
			rueda_rotacion_x.transform.Rotate(Vector3.right * rigidbody_car.velocity.magnitude * velocidad_giro * Time.fixedDeltaTime);
		else
			rueda_rotacion_x.transform.Rotate(-Vector3.right * rigidbody_car.velocity.magnitude * velocidad_giro * Time.fixedDeltaTime);
	}
	
}
