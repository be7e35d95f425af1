/*
 * Drives a 2D character each frame. Update reads input to set horizontal velocity and facing,
 * allows up to two jumps, and spawns projectiles by cloning tagged scene objects. The jump count
 * and the reduced horizontal speed reset when the character touches an object tagged "chao". The
 * Control-key shot is gated by PodeDisparar, which is cleared on firing and restored by
 * AtivarDisparo after TempoEntreDisparos seconds.
 */
using UnityEngine;

public class Personagem : MonoBehaviour {	

	int ContadorPulos;
	float Vx;
	float Vy;
	float VelocidadeHorizontal;
	float VelocidadePular;
	float VelocidadeProjetil;
	float DirecaoHorizontal;
	float DirecaoDisparo;
	Rigidbody2D CorpoRigido;
	bool PodeDisparar;
	float TempoEntreDisparos; //tive que add mais uma variavel

	// Use this for initialization
	void Start () {
		DirecaoDisparo = 1;
		DirecaoHorizontal = 0;
		ContadorPulos = 0;
		VelocidadeHorizontal = 5;
		VelocidadePular = 5;
		VelocidadeProjetil = 10;
		TempoEntreDisparos = 2; //tive que add desde o inico do programa
		PodeDisparar = true;//tive que add desde o inico do programa
		CorpoRigido = GetComponent<Rigidbody2D>();
		CorpoRigido.freezeRotation = true;
		
	}
	
	// Update is called once per frame
	void Update () {
		MovimentoHorizontal();
		PuloDuplo();
		LancarProjetil1();
		LancarProjetil2();
	}

	void PuloDuplo(){
		if(Input.GetButtonDown("Jump") && ContadorPulos < 2 ){
			ContadorPulos++;
			// Each jump halves speed (5, then 2.5, then 1.25) until touching the ground restores
			// 5.
			VelocidadeHorizontal = VelocidadeHorizontal/2;
			Vx = CorpoRigido.velocity.x;
			// Vertical velocity is replaced, not added, so a mid-fall second jump still rises at
			// 5.
			Vy = VelocidadePular;
			CorpoRigido.velocity = new Vector2(Vx, Vy);
		}
	}

	void LancarProjetil1(){

		// GetKeyDown fires once per press with no cooldown, unlike LancarProjetil2.
		if(Input.GetKeyDown(KeyCode.LeftShift)){

			// The tagged object is a template that must stay active in the scene to be found and
			// cloned.
			GameObject Projetil = GameObject.FindGameObjectWithTag("projetil2");
			GameObject NovoProjetil = Instantiate(Projetil);
			float xObjeto = gameObject.transform.position.x;
			float yObjeto = gameObject.transform.position.y;

			// Spawns one unit ahead in the facing direction, e.g. x = 3 facing -1 gives 2.
			if (DirecaoDisparo == 1){


				NovoProjetil.transform.position = new Vector2 (xObjeto + 1 , yObjeto);
			} else{

				NovoProjetil.transform.position = new Vector2 (xObjeto -1 , yObjeto);
			}

			Rigidbody2D Rigido =	NovoProjetil.GetComponent<Rigidbody2D>();
			Rigido.velocity = new Vector2 (VelocidadeProjetil* DirecaoDisparo ,0);
			Destroy(NovoProjetil , 3.5f);
		}


		}

	void LancarProjetil2(){

		// GetKey repeats while held, so holding fires once every TempoEntreDisparos (2) seconds.
		if(Input.GetKey(KeyCode.LeftControl) && PodeDisparar ) {
			PodeDisparar = false;
			// Invoke looks the method up by its name string, so renaming AtivarDisparo stops the
			// cooldown from ending.
			Invoke("AtivarDisparo", TempoEntreDisparos); //tive que add para contar o tempo de recarga dos tiros

			GameObject Projetil = GameObject.FindGameObjectWithTag("projetil");
			GameObject NovoProjetil =  Instantiate(Projetil);
			Rigidbody2D Rigido =	NovoProjetil.GetComponent<Rigidbody2D>();
			float xObjeto = gameObject.transform.position.x;
			float yObjeto = gameObject.transform.position.y;

			if (DirecaoDisparo == 1){


				NovoProjetil.transform.position = new Vector2 (xObjeto + 1 , yObjeto);
			} else{

				NovoProjetil.transform.position = new Vector2 (xObjeto -1 , yObjeto);
			}




			Rigido.velocity = new Vector2 (VelocidadeProjetil* DirecaoDisparo ,0);


			Destroy(NovoProjetil, 3.5f);
		}
		
	
	}






	void MovimentoHorizontal (){

		DirecaoHorizontal = Input.GetAxis("Horizontal");
		// The axis lies in [-1, 1], so Vx ranges over plus or minus the current speed.
		Vx = VelocidadeHorizontal * DirecaoHorizontal;
		Vy = CorpoRigido.velocity.y;
		CorpoRigido.velocity = new Vector2(Vx, Vy);

		// para personagem olhar na direção
		if (DirecaoHorizontal > 0){
			DirecaoDisparo = 1;
		}
		
		// With zero input, DirecaoDisparo keeps its last value, so shots follow the last facing.
		if (DirecaoHorizontal < 0){
			DirecaoDisparo = -1;
		}
	}

	void OnCollisionEnter2D (Collision2D objetoTocado){
		string tagobjeto = objetoTocado.gameObject.tag;

		if (tagobjeto == "chao"){
			ContadorPulos = 0;
			// This must match the value set in Start.
			VelocidadeHorizontal = 5;
		}				


	}

	void AtivarDisparo(){ //tive que add
		PodeDisparar = true;
	}






}
