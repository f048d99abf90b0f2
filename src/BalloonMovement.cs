/*
 * Drifts a balloon leftward with random physics pushes every frame. It destroys the balloon once
 * it passes the left bound, rises above the top or sinks below a low floor. All three bounds are
 * worked out once in Start from the main camera.
 */
using UnityEngine;


[System.Serializable]
public class BalloonMovement : MonoBehaviour {

	private	GameObject MainCamera; //camera
	private	Vector3 DestroyPos;
	private	float DestroyDownPosition;	//ref. destroi objeto quando x < Axis.y da tela

    private float	floatingXSpeed;
	private float	floatingYRandom;
	private	float	floatingZRandom;

	public float	destroy_position = -1;
	public float	floatingYflag 	= 1.5F;
	public float	floatingZflag 	= 0.5F;

	public float	min_speed		= 1F;
	public float	max_speed		= 2F;

	
	
	public virtual void Start() {
	
		// Viewport y 1.1 is just above the top edge. The balloon's own z is used as the depth for
		// both bounds.
		DestroyPos			= Camera.main.ViewportToWorldPoint(new Vector3(destroy_position, 1.1F, transform.position.z));
		DestroyDownPosition	= Camera.main.ViewportToWorldPoint(new Vector3(-1, 0.14F, transform.position.z)).y;
		
		// The inspector values are scaled by 100 here, once per instance, so min_speed 1 and
		// max_speed 2 become 100 and 200.
		floatingYflag	*= 100;
		min_speed		*= 100;
		max_speed		*= 100;
		floatingZflag	*= 100;
	}

	public virtual void  Update (){
		
		floatingXSpeed	= Random.Range(-min_speed, -max_speed);	//Olhando para Esquerda
        floatingYRandom = Random.Range(-floatingYflag, floatingYflag);
        floatingZRandom = Random.Range(-floatingZflag, floatingZflag);
		
		// Needs a Rigidbody on this object. The x and y force terms are multiplied by the frame
		// time.
		rigidbody.AddForce((floatingXSpeed * Time.deltaTime), (floatingYRandom * Time.deltaTime), floatingZRandom);//Olhando para Esquerda


		if (transform.position.x < DestroyPos.x)
		{Destroy(gameObject);}
		if ((transform.position.y > DestroyPos.y) || (transform.position.y < DestroyDownPosition))
		{Destroy(gameObject);}
	}
	
	
	
	public virtual void Main() { } 
}
