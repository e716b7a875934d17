using UnityEngine;

public class CameraScript : MonoBehaviour {

	
    public Transform player;
	public Transform playerTarget;
    public bool showCursor = false;
	
	//Attent la distance d'où se place la caméra, la hauteur de la caméra, moins il est élever moins ça accroche le centre du personnage, 
	//Vitesse de déplacement de la caméra
	public float distanceBehindPlayer = 10f;
	public float heightCamera = 2f;
    public float cameraSpeed = 2f;
    public float rotationSensitivity = 1f;
	

    
	private Vector3 forwardPlayer;
    public Vector3 ForwardPlayer
    {
        get { return forwardPlayer; }
        set { forwardPlayer = value; }
    }
	private float startDistancePlayer;
    [HideInInspector]
    public bool deltaPlaneActive;
    //Variable utile pour la caméra
	
    //Pour les deplacement de la caméra
    private Vector3 deplacementCamera = Vector3.zero;
	
	private Vector3 fromPosition, finalPosition, characterHeight, characterTarget, posFromWall, rotationTargetH;
	private float radiantTargetH;
	private float oldRadiant;
	
	public float sensitivityTargetH = 1f;
	
	private float posV_Y;
	private Vector3 rotationTargetV;
	public float sensitivityTargetV = 1f;
	public float LimitTargetV = 2f;
	
	void Start ()
	{
	
		forwardPlayer = transform.forward;
		startDistancePlayer = distanceBehindPlayer;
        Screen.showCursor = showCursor;
		radiantTargetH = player.transform.eulerAngles.y * Mathf.Deg2Rad;
		
		// Inverted once, so the wall linecast hits every layer except the enemy, delimitation and
		// player layers.
		layerMask = ~layerMask;
	}
	
	//Apelle à tout les frame de physique, faire attention cette fonction est apelé plusieur fois par frame de jeu
	void FixedUpdate (){
	
		//La caméra vien se reposition derriere le joueur et ce recentre automatiquement derriere la caméra ne bouge pas on bouge le player
		if(Input.GetButton("CameraBack")){
			radiantTargetH = player.transform.eulerAngles.y * Mathf.Deg2Rad;
			posV_Y = 0f;
		}
		if(Input.GetAxis("Horizontal") != 0 && Input.GetAxis("Vertical") == 0 && Input.GetAxis("Camera X") == 0 && Input.GetAxis("Camera Y") == 0 && !deltaPlaneActive){
			// Strafing alone: the orbit angle follows the camera's own yaw change so it doesn't
			// swing back, and the horizontal move is skipped.
			radiantTargetH += (transform.eulerAngles.y * Mathf.Deg2Rad) - oldRadiant;
			oldRadiant = transform.eulerAngles.y * Mathf.Deg2Rad;
			return;
		}
		oldRadiant = transform.eulerAngles.y * Mathf.Deg2Rad;
		
		//Souris x et y pour la caméra
		radiantTargetH += Input.GetAxis("Camera X") * sensitivityTargetH * Time.deltaTime;
		// An angle of 0 gives direction (0,0,1), so the camera sits distanceBehindPlayer along -Z
		// from the target.
		float valueX = Mathf.Sin(radiantTargetH);
		float valueZ = Mathf.Cos(radiantTargetH);
		
        rotationTargetH = new Vector3(valueX, 0f, valueZ);
		
		posV_Y += Input.GetAxis("Camera Y") * sensitivityTargetV * Time.deltaTime;
		// With LimitTargetV 2, the vertical offset stays between -2 and 2.
		if(posV_Y > LimitTargetV){
			posV_Y = LimitTargetV;
		}
		if(posV_Y < (LimitTargetV * -1) ){
			posV_Y = LimitTargetV * -1;
		}
        rotationTargetV = new Vector3(0f, posV_Y, 0f) * -1;
		
       
        //Les deplacements de la caméra
		fromPosition = new Vector3(transform.position.x, 0f, transform.position.z);
		finalPosition = new Vector3(playerTarget.transform.position.x, 0f, playerTarget.transform.position.z) - (rotationTargetH * distanceBehindPlayer);
		characterTarget = new Vector3(playerTarget.transform.position.x, 0, playerTarget.transform.position.z) + new Vector3(0, playerTarget.position.y + heightCamera, 0);
		
		// characterHeight is from the previous LateUpdate.
		posFromWall = CompensateForWalls(finalPosition + characterHeight, characterTarget);
		
		// Vector3.zero means no wall was hit.
		if(posFromWall != Vector3.zero){
			// Its y is overwritten in LateUpdate.
			finalPosition = posFromWall;
		}
		
		if(Vector3.Distance(fromPosition, new Vector3(finalPosition.x, 0f, finalPosition.z) ) < rotationSensitivity)
		{
			forwardPlayer = transform.forward;
		}
		
		
		// Moves a fraction deltaTime*cameraSpeed of the gap each step: 0.02 * 2 closes 4%.
		transform.position = Vector3.Lerp(fromPosition, finalPosition, Time.deltaTime * cameraSpeed);
			
		
	}
	
	//S'execute à chaque frame et donc après le mouvement du player ce qui fait que la caméra ne bouge pas on bouge le player
	void LateUpdate(){
		
		characterHeight = new Vector3( 0, playerTarget.position.y + heightCamera, 0) + rotationTargetV;
		// Height is rebuilt after the player has moved, so any y left by FixedUpdate never sticks.
		transform.position = new Vector3(transform.position.x, 0f, transform.position.z) + characterHeight;
		transform.LookAt(playerTarget.transform.position + new Vector3( 0,heightCamera, 0));
		
		if(Input.GetAxis("Horizontal") != 0 && Input.GetAxis("Vertical") == 0 && Input.GetAxis("Camera X") == 0 && Input.GetAxis("Camera Y") == 0 && !deltaPlaneActive){
			forwardPlayer = transform.forward;
		}
	}
	
	//Pour que la caméra ne passe pas dans les obstacle


    public float cameraHitPosBuffer = 0.3f;
    public float cameraRaycastBuffer = 0.3f;

	private int layerMask = (1 << (int)GlobalEnum.LayerEnum.Ennemy) | (1 << (int)GlobalEnum.LayerEnum.Delimitation) | (1 << (int)GlobalEnum.LayerEnum.Player);
 

    Vector3 CompensateForWalls(Vector3 fromObject, Vector3 toTarget)
    {
        Debug.DrawLine(fromObject, toTarget, Color.cyan);
        RaycastHit wallHit = new RaycastHit();
        Vector3 replace = fromObject - toTarget;

        // Extends the line 30% past the camera, so a wall just behind it still counts.
        replace *= cameraRaycastBuffer;
        Vector3 backUp = fromObject + replace;

        if (Physics.Linecast(toTarget, backUp, out wallHit, layerMask))
        {
            Debug.DrawRay(wallHit.point, wallHit.normal, Color.red);
            Vector3 replace2 = wallHit.point - toTarget;
            // Pulls back toward the target: with a hit 10 units away and 0.3, the camera ends 7
            // units from the target.
            replace2 *= cameraHitPosBuffer;

            Vector3 backUp2 = wallHit.point - replace2;
            return backUp2;


        }
        return Vector3.zero;
    }
}
