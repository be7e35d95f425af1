/*
 * Destroys itself and any collided object tagged "inimigo"; other collisions do nothing.
 */
using UnityEngine;

public class Projetil : MonoBehaviour {

	void OnCollisionEnter2D (Collision2D objetoTocado){
		string tagobjeto = objetoTocado.gameObject.tag;



		if (tagobjeto == "inimigo"){ 
			print("acertou"); //para verificar a ação
			Destroy(objetoTocado.gameObject);
			Destroy(this.gameObject);



		}
		

}
}
