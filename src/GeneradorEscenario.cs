using UnityEngine;

public class GeneradorEscenario : MonoBehaviour {
	
	// Array de prefabs del bloque recta a utilizar
	public GameObject[] array_prefabs_bloques_recta;
	// Array de prefabs del bloque esquina a utilizar
	public GameObject[] array_prefabs_bloques_esquina;
	// Prefabs de los elementos de los diferentes escenarios
	private GameObject piedra_entorno;
	private GameObject arbol_entorno;
	private GameObject arbusto_entorno;
	private GameObject fondo_entorno;
	private GameObject base_entorno;
	// Prefabs de las piedras de los escenarios
	public GameObject prefab_piedras_entorno_desierto_costero;
	public GameObject prefab_piedras_entorno_desierto_africano;
	public GameObject prefab_piedras_entorno_mountain_0;
	public GameObject prefab_piedras_entorno_mountain_1;
	// Prefabs de los arboles los escenarios
	public GameObject prefab_arboles_entorno_desierto_costero;
	public GameObject prefab_arboles_entorno_desierto_africano;
	public GameObject prefab_arboles_entorno_mountain_0;
	public GameObject prefab_arboles_entorno_mountain_1;
	// Prefabs de los arbustos de los escenarios
	public GameObject prefab_arbustos_entorno_desierto_costero;
	public GameObject prefab_arbustos_entorno_desierto_africano;
	public GameObject prefab_arbustos_entorno_mountain_0;
	public GameObject prefab_arbustos_entorno_mountain_1;
	// Prefabs de los fondos de los escenarios
	public GameObject fondo_entorno_desierto_costero;
	public GameObject fondo_entorno_desierto_africano;
	public GameObject fondo_entorno_mountain_0;
	public GameObject fondo_entorno_mountain_1;
	// Prefabs de las bases de los escenarios
	public GameObject base_entorno_desierto_costero;
	public GameObject base_entorno_desierto_africano;
	public GameObject base_entorno_mountain_0;
	public GameObject base_entorno_mountain_1;
	public GameObject base_entorno_mountain_2;
	// Array de prefabs del checkpoint a utilizar
	public GameObject[] array_checkpoints;
	// Cascadas del escenario
	public GameObject cascada_0;
	// Anchura de cada bloque del escenario
	public int ancho_bloque;
	// Númeor maximo de bloques de ancho del escenario
	public int numero_bloques_ancho;
	// Númeor maximo de bloques de largo del escenario
	public int numero_bloques_largo;
	// Contenedor para los bloques de entorno
	public GameObject contenedor_bloques_entorno;
	// Contenedor para las piedras generadas
	public GameObject contenedor_piedras;
	// Contenedor para los arboles generados
	public GameObject contenedor_arboles;
	// Array de padres contenedores de prefabs utilizados dentro de colliders de meshes para mejorar el rendimiento
	public GameObject[] array_padres_piedras;
	// Bloque a instanciar
	private GameObject bloque;
	// Matriz en la que almacenaremos los bloques desplegados del escenario
	private GameObject[,] matriz_bloques;
	// Escenario aleatorio a generar
	private int escenario_aleatorio;
	
	void Awake () 
	{
		// Número aleatorio máximo de bloques del mapa
		numero_bloques_ancho=Random.Range(3,5);
		numero_bloques_largo=Random.Range(3,5);
		// Condicional por si el escenario generado no es el primero
		if(PlayerPrefs.GetInt("PrimeraPartida", 0)==1)
		{
			// Escenario a generar aleatoriamente
			escenario_aleatorio=Random.Range(0,5);
			int numero_aleatorio=Random.Range(0,3);
			// Cascada aleatoria
			if(numero_aleatorio==1)
				cascada_0.SetActive(true);
			else
				cascada_0.SetActive(false);
		}
		// El escenario es el primero
		else
		{
			PlayerPrefs.SetInt("PrimeraPartida", 1);
			// Fijamos mountain_0 como escenario de la primera carrera
			escenario_aleatorio=2;
			cascada_0.SetActive(true);
		}
		
		// Escenario desierto costero
		if(escenario_aleatorio==0)
		{
			piedra_entorno=prefab_piedras_entorno_desierto_costero;
			arbol_entorno=prefab_arboles_entorno_desierto_costero;
			arbusto_entorno=prefab_arbustos_entorno_desierto_costero;
			fondo_entorno_desierto_costero.SetActive(true);
			base_entorno_desierto_costero.SetActive(true);
		}
		// Escenario desierto africano
		else if(escenario_aleatorio==1)
		{
			piedra_entorno=prefab_piedras_entorno_desierto_africano;
			arbol_entorno=prefab_arboles_entorno_desierto_africano;
			arbusto_entorno=prefab_arbustos_entorno_desierto_africano;
			fondo_entorno_desierto_africano.SetActive(true);
			base_entorno_desierto_africano.SetActive(true);
		}
		// Escenario montaña nevada
		else if(escenario_aleatorio==2)
		{
			piedra_entorno=prefab_piedras_entorno_mountain_0;
			arbol_entorno=prefab_arboles_entorno_mountain_0;
			arbusto_entorno=prefab_arbustos_entorno_mountain_0;
			fondo_entorno_mountain_0.SetActive(true);
			base_entorno_mountain_0.SetActive(true);
		}
		// Escenario mountain_montaña nevada extra larga
		else if(escenario_aleatorio==3)
		{
			piedra_entorno=prefab_piedras_entorno_mountain_1;
			arbol_entorno=prefab_arboles_entorno_mountain_1;
			arbusto_entorno=prefab_arbustos_entorno_mountain_1;
			fondo_entorno_mountain_1.SetActive(true);
			base_entorno_mountain_1.SetActive(true);
		}
		// Escenario mountain_montañas varias (incluido árboles canadienses)
		else if(escenario_aleatorio==4)
		{
			// Scenario 4 mixes the mountain_1 rocks and bushes with the coastal desert trees on
			// its own base.
			piedra_entorno=prefab_piedras_entorno_mountain_1;
			arbol_entorno=prefab_arboles_entorno_desierto_costero;
			arbusto_entorno=prefab_arbustos_entorno_mountain_1;
			fondo_entorno_mountain_1.SetActive(true);
			base_entorno_mountain_2.SetActive(true);
		}
		
		// Order matters: scenery is placed by raycasting onto the blocks, and bushes and
		// checkpoints can land on rocks, so the blocks and rocks must exist first.
		GenerarEscenario();
		GenerarPiedrasEscenario();
		GenerarArbolesEscenario();
		GenerarArbustosEscenario();
		ColocarCheckPoints();
	}
	
	// Generador de escenarios
	public void GenerarEscenario () 
	{
		// Inicializamos la matriz_bloques
		matriz_bloques = new GameObject[numero_bloques_ancho, numero_bloques_largo];
		
	    // y runs along the world x axis and x along z; only edge cells form the loop, with corners
	    // taking priority over straights.
	    for (int y = 0; y < numero_bloques_ancho; y++)
		{
	        for (int x = 0; x < numero_bloques_largo; x++)
	        {
				// Generamos un número aleatorio dentro del rango de la longitud de los prefabs del bloque esquina
				int numero_aleatorio=Random.Range(0, array_prefabs_bloques_esquina.Length);
				
				// Cuatro esquinas
				// Esquina superior izquierda
				if(y==0 && x==0)
				{
					bloque= (GameObject) Instantiate(array_prefabs_bloques_esquina[numero_aleatorio]);
					bloque.transform.localEulerAngles = new Vector3(bloque.transform.localEulerAngles.x, 0, bloque.transform.localEulerAngles.z);
					matriz_bloques[y,x]=bloque;
				}
				// Esquina superior derecha
				else if(y==0 && x==numero_bloques_largo-1)
				{
					bloque= (GameObject) Instantiate(array_prefabs_bloques_esquina[numero_aleatorio]);
					bloque.transform.localEulerAngles = new Vector3(bloque.transform.localEulerAngles.x, 90, bloque.transform.localEulerAngles.z);
					matriz_bloques[y,x]=bloque;
				}
				// Esquina inferior izquierda
				else if(y==numero_bloques_ancho-1 && x==0)
				{
					bloque= (GameObject) Instantiate(array_prefabs_bloques_esquina[numero_aleatorio]);
					bloque.transform.localEulerAngles = new Vector3(bloque.transform.localEulerAngles.x, 270, bloque.transform.localEulerAngles.z);
					matriz_bloques[y,x]=bloque;
				}
				// Esquina inferior derecha
				else if(y==numero_bloques_ancho-1 && x==numero_bloques_largo-1)
				{
					bloque= (GameObject) Instantiate(array_prefabs_bloques_esquina[numero_aleatorio]);
					bloque.transform.localEulerAngles = new Vector3(bloque.transform.localEulerAngles.x, 180, bloque.transform.localEulerAngles.z);
					matriz_bloques[y,x]=bloque;
				}
				else
				{
					// A straight is drawn again from its own array, replacing the corner index
					// drawn above.
					numero_aleatorio=Random.Range(0, array_prefabs_bloques_recta.Length);
					// Rectas horizontales
					if(y==0 || y==numero_bloques_ancho-1)
					{
						// Generamos un número aleatorio dentro del rango de la longitud de los prefabs del bloque recta
						bloque= (GameObject) Instantiate(array_prefabs_bloques_recta[numero_aleatorio]);
						// Orientamos el bloque horizontal si está en la fila de abajo
						if(y==numero_bloques_ancho-1)
						{
							bloque.transform.localEulerAngles = new Vector3(bloque.transform.localEulerAngles.x, 180, bloque.transform.localEulerAngles.z);
						}
						matriz_bloques[y,x]=bloque;
					}
					// Rectas verticales
					else
					{
						// Generamos un número aleatorio dentro del rango de la longitud de los prefabs del bloque recta
						bloque= (GameObject) Instantiate(array_prefabs_bloques_recta[numero_aleatorio]);
						// Orientamos el bloque vertical según esté en la primera columna o en la última
						if(x==0)
						{
							bloque.transform.localEulerAngles = new Vector3(bloque.transform.localEulerAngles.x, 270, bloque.transform.localEulerAngles.z);
						}
						else
						{
							bloque.transform.localEulerAngles = new Vector3(bloque.transform.localEulerAngles.x, 90, bloque.transform.localEulerAngles.z);
						}
						matriz_bloques[y,x]=bloque;
					}
				}
				
				// En los dos for asignamos la posición del bloque
				bloque.transform.position = new Vector3(transform.position.x + ancho_bloque * y, transform.position.y, transform.position.z + ancho_bloque * x);
				
				// Colocamos el pivote del eje Y (el estándar era 0) cinco unidades más abajo para que no se descuadren las ruedas de los coches en los saltos
		        bloque.transform.position = new Vector3(bloque.transform.position.x, -5, bloque.transform.position.z);
				
				// Añadimos todos los bloques al contenedor
				bloque.transform.parent=contenedor_bloques_entorno.transform;
	        }
	    }
		
		// Llamamos a la función que elimina los bloques interiores del escenario
		EliminarBloquesInteriores();
	}
	
	// Función que elimina los bloques interiores del escenario
	public void EliminarBloquesInteriores () 
	{
	  // Interior cells exist only when both sides are at least 3; they are instantiated and then
	  // hidden, not destroyed.
	  for (int y = 1; y < numero_bloques_ancho-1; y++)
	  {
	      for (int x = 1; x < numero_bloques_largo-1; x++)
				matriz_bloques[y,x].SetActive(false);
	  }		
	}
	
	// Generador de piedras sobre el escenario
	public void GenerarPiedrasEscenario () 
	{
		RaycastHit hit;
		int numero_objetos=0;

		// The scan sweeps the whole grid from half a block before its start in steps of 30,
		// casting down from height 1000; the coordinates ignore this object's position.
		for (int y = -ancho_bloque/2; y <= numero_bloques_ancho*ancho_bloque-ancho_bloque/2; y+=30)
	    {
	        for (int x = -ancho_bloque/2; x <= numero_bloques_largo*ancho_bloque-ancho_bloque/2; x+=30)
	        {
				if (Physics.Raycast (new Vector3(y, 1000, x), -Vector3.up, out hit, 1500))
				{
					// Sólo nos quedamos con los que hayan colisionado con la tierra
					if(hit.collider.gameObject.tag=="Tierra")
					{
						// Each ground hit has a 50% chance of getting a rock.
						int numero_aleatorio=Random.Range(0,2);
						if(numero_aleatorio==1)
						{
							numero_objetos++;
							GameObject piedra=(GameObject) Instantiate(piedra_entorno);
							piedra.transform.position=hit.point;
							
							// Tamaño aleatorio de las piedras
							int tamano_aleatorio=Random.Range(7,35);
							// Altura aleatoria de las piedras
							float altura_aleatoria;
							// Aleatorizamos la altura considerando el tamaño de las piedras
							if(tamano_aleatorio>10)
								altura_aleatoria=Random.Range(tamano_aleatorio/10,tamano_aleatorio/2);
							else
								altura_aleatoria=Random.Range(1,tamano_aleatorio/2);
							piedra.transform.localScale = new Vector3(tamano_aleatorio, altura_aleatoria, tamano_aleatorio);
							
							// Giro aleatorio en el eje y de las piedras
							int rotacion_aleatoria=Random.Range(0,360);
							piedra.transform.localEulerAngles = new Vector3(piedra.transform.localEulerAngles.x, rotacion_aleatoria, piedra.transform.localEulerAngles.z);
							
							// Agregamos la piedra al padre correspondiente
							if(numero_objetos<100)
								piedra.transform.parent=array_padres_piedras[0].transform;
							else if(numero_objetos<200)
								piedra.transform.parent=array_padres_piedras[1].transform;
							else if(numero_objetos<300)
								piedra.transform.parent=array_padres_piedras[2].transform;
							else if(numero_objetos<400)
								piedra.transform.parent=array_padres_piedras[3].transform;
							else if(numero_objetos<500)
								piedra.transform.parent=array_padres_piedras[4].transform;
							else if(numero_objetos<600)
								piedra.transform.parent=array_padres_piedras[5].transform;
							else if(numero_objetos<700)
								piedra.transform.parent=array_padres_piedras[6].transform;
							else if(numero_objetos<800)
								piedra.transform.parent=array_padres_piedras[7].transform;
							else if(numero_objetos<900)
								piedra.transform.parent=array_padres_piedras[8].transform;
							else if(numero_objetos<1000)
								piedra.transform.parent=array_padres_piedras[9].transform;
							else if(numero_objetos<1200)
								piedra.transform.parent=array_padres_piedras[10].transform;
						}
					}				
				}
			}
		}
	}
	
	// Generador de árboles sobre el escenario
	public void GenerarArbolesEscenario () 
	{
		RaycastHit hit;
		
		for (int y = -ancho_bloque/2; y <= numero_bloques_ancho*ancho_bloque-ancho_bloque/2; y+=50)
	    {
	        for (int x = -ancho_bloque/2; x <= numero_bloques_largo*ancho_bloque-ancho_bloque/2; x+=50)
	        {
				if (Physics.Raycast (new Vector3(y, 1000, x), -Vector3.up, out hit, 1500))
				{
					// Sólo nos quedamos con los que hayan colisionado con la tierra
					if(hit.collider.gameObject.tag=="Tierra")
					{
						int numero_aleatorio=Random.Range(0,2);
						if(numero_aleatorio==1)
						{
							GameObject arbol=(GameObject) Instantiate(arbol_entorno);
							arbol.transform.position=hit.point;
							// Tamaño aleatorio de los árboles
							float size_aleatorio=Random.Range(0.8f,1.2f);
							arbol.transform.localScale = new Vector3(size_aleatorio, size_aleatorio, size_aleatorio);
							arbol.transform.parent=contenedor_arboles.transform;
						}
					}				
				}
			}
		}
	}
	
	// Generador de arbustos sobre el fondo del escenario
	public void GenerarArbustosEscenario () 
	{
		RaycastHit hit;
		
		for (int y = -ancho_bloque/2; y <= numero_bloques_ancho*ancho_bloque-ancho_bloque/2; y+=30)
	    {
	        for (int x = -ancho_bloque/2; x <= numero_bloques_largo*ancho_bloque-ancho_bloque/2; x+=30)
	        {
				if (Physics.Raycast (new Vector3(y, 1000, x), -Vector3.up, out hit, 1500))
				{
					// Sólo nos quedamos con los que hayan colisionado con la tierra o la piedra
					if(hit.collider.gameObject.tag=="Tierra" || hit.collider.gameObject.tag=="Piedra")
					{
						int numero_aleatorio=Random.Range(0,2);
						if(numero_aleatorio==1)
						{
							GameObject arbusto=(GameObject) Instantiate(arbusto_entorno);
							arbusto.transform.position=hit.point;
							// Tamaño aleatorio del arbusto
							int size_aleatorio=Random.Range(2,4);
							arbusto.transform.localScale = new Vector3(size_aleatorio, size_aleatorio, size_aleatorio);
							arbusto.transform.parent=contenedor_arboles.transform;
						}
					}				
				}
			}
		}
	}
	
	// Función encargada de colocar los checkpoints
	public void ColocarCheckPoints () 
	{
		RaycastHit hit;
		bool[] colocado_checkpoint = new bool[3]{false, false, false};
		
		// Keeps casting random rays until all three checkpoints land on ground or rock; if no such
		// surface exists, this never ends.
		while(colocado_checkpoint[0]==false || colocado_checkpoint[1]==false || colocado_checkpoint[2]==false)
		{
			int numero_aleatorio_x=Random.Range(-ancho_bloque/2, numero_bloques_ancho*ancho_bloque-ancho_bloque/2);
			int numero_aleatorio_y=Random.Range(-ancho_bloque/2, numero_bloques_largo*ancho_bloque-ancho_bloque/2);
			
			if (Physics.Raycast (new Vector3(numero_aleatorio_x, 1000, numero_aleatorio_y), -Vector3.up, out hit, 1500))
			{	
				if(hit.collider.gameObject.tag=="Tierra" || hit.collider.gameObject.tag=="Piedra")
				{
					// Each hit fills the next empty checkpoint, in order 0, 1, 2.
					if(colocado_checkpoint[0]==false)
					{
						colocado_checkpoint[0]=true;
						array_checkpoints[0].transform.position=hit.point;
					}
					else if(colocado_checkpoint[1]==false)
					{
						colocado_checkpoint[1]=true;
						array_checkpoints[1].transform.position=hit.point;
					}
					else if(colocado_checkpoint[2]==false)
					{
						colocado_checkpoint[2]=true;
						array_checkpoints[2].transform.position=hit.point;
					}
				}
			}	
		}
	}
}
