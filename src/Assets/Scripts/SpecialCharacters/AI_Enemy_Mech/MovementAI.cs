/*
 * Walks the object along one of seven fixed, looping waypoint routes, chosen by assigned_Path,
 * which must be 0 to 6. Start fills every route, so it has to run before Update or Reposition
 * reads Path. Update faces finishPoint and moves toward it; once within closeDistance it stops and
 * calls UpdateCheckPoint, which takes waypoint i as the next target and advances i with
 * wraparound. Reposition teleports the object onto waypoint i, then retargets the same way and
 * clears dead.
 */
using UnityEngine;

public class MovementAI : MonoBehaviour{ 

	
	public float speed;
	
	
	
	
	/// <summary>
	/// Each row is one route, and the rows have different lengths. The rows stay null until Start
	/// creates them.
	/// </summary>
	private Vector3[][] Path = new Vector3[7][];
	public int assigned_Path;
	
	
	private int Prod_Loc_Index;
	public int PointsOnDeath;
	
	
	
	
	private Vector3 startingPoint;	
	private Vector3 finishPoint; 
	
	/// <summary>
	/// This is the arrival radius in world units. Update compares it squared (2 * 2 = 4) against
	/// the squared distance, so no square root is taken.
	/// </summary>
	private float closeDistance = 2.0f;
	
	
	public bool dead;
	
	/// <summary>
	/// i is the index of the waypoint that the next UpdateCheckPoint call will take as its target.
	/// </summary>
	private int i;
	private int j;
	/// <summary>
	/// move is false between arriving and retargeting, and while it is false Update does nothing.
	/// </summary>
	private bool move;     
	
	private Transform myTransform; 
	
	public bool Reprod_on_die;
	
	void Awake(){
		myTransform = transform;
		
	}
	
	
	void Start () {
		Path[0] = new Vector3[4];
		Path[1] = new Vector3[4];
		Path[2] = new Vector3[4];
		Path[3] = new Vector3[8];
		Path[4] = new Vector3[17];
		Path[5] = new Vector3[9];
		Path[6] = new Vector3[6];
		/////// Path 1
		Path[0][0] = new Vector3(289.939f,-94.85542f , 1748.9f);
		Path[0][1] = new Vector3(-1587.784f,-94.85542f , 1449.037f);
		Path[0][2] = new Vector3(-1587.784f,-94.85542f , 228.8441f);
		Path[0][3] = new Vector3(-899.2123f,-94.85542f , 1033.868f);
		////// Path 2
		Path[1][0] = new Vector3(289.939f,-94.85542f , 1312.734f);
		Path[1][1] = new Vector3(-137.3356f,-94.85542f , 563.9664f);
		Path[1][2] = new Vector3(-696.7571f,-94.85542f , 563.9664f);
		Path[1][3] = new Vector3(-538.1809f,-94.85542f , 1303.989f);
		///// Path3
		Path[2][0] = new Vector3(-555.8005f,-94.85542f , 541.9292f);
		Path[2][1] = new Vector3(-1154.866f,-94.85542f , 251.2063f);
		Path[2][2] = new Vector3(-1604.165f,-94.85542f , 251.2063f);
		Path[2][3] = new Vector3(-1348.673f,-94.85542f , 724.3182f);
		////// Path4
		Path[3][0] = new Vector3(-1348.673f,-85.48093f , 724.3182f);
		Path[3][1] = new Vector3(-1065.744f,-85.48093f , 640.8977f);
		Path[3][2] = new Vector3(-993.6207f,-85.48093f , 616.8582f);
		Path[3][3] = new Vector3(-929.5112f,-85.48093f , 660.9335f);
		Path[3][4] = new Vector3(-969.5861f,-85.48093f , 857.2651f);
		Path[3][5] = new Vector3(-1450.408f,-85.48093f , 1145.758f);
		Path[3][6] = new Vector3(-1546.566f,-85.48093f , 1057.608f);
		Path[3][7] = new Vector3(-1494.477f,-85.48093f , 905.3661f);
		
		////// Path 5
		Path[4][0] = new Vector3(-2002.884f,-96.62997f , 743.8796f);
		Path[4][1] = new Vector3(-2075.09f,-96.62997f , 907.4899f);
		Path[4][2] = new Vector3(-2075.09f,-96.62997f , 1257.103f);
		Path[4][3] = new Vector3(-1952.18f,-96.62997f , 1415.521f);
		Path[4][4] = new Vector3(-2006.807f,-96.62997f , 1582.133f);
		Path[4][5] = new Vector3( -2006.807f,-96.62997f , 1685.927f);
		Path[4][6] = new Vector3(-1963.105f,-96.62997f , 1721.435f);
		Path[4][7] = new Vector3(-1782.836f,-96.62997f , 1756.945f);
		Path[4][8] = new Vector3(-1733.672f,-96.62997f , 1710.512f);
		Path[4][9] = new Vector3(-1649f,-96.62997f , 1554.825f);
		Path[4][10] = new Vector3(-1665.388f,-96.62997f , 1524.78f);
		Path[4][11] = new Vector3(-2017.732f,-96.62997f , 1186.559f);
		Path[4][12] = new Vector3(-2017.732f,-96.62997f , 1186.559f);
		Path[4][13] = new Vector3(-1834.402f,-96.62997f , 968.0407f);
		Path[4][14] = new Vector3(-1760.437f,-96.62997f , 881.0219f);
		Path[4][15] = new Vector3(-1766.238f,-96.62997f , 833.1611f);
		Path[4][16] = new Vector3(-1957.677f,-96.62997f , 722.941f);
		
		///// Path 6
		Path[5][0] = new Vector3(-1385.423f,-96.62997f , 1784.294f);
		Path[5][1] = new Vector3(-1303.977f,-96.62997f , 1534.714f);
		Path[5][2] = new Vector3(-1649.941f,-96.62997f , 1118.568f);
		Path[5][3] = new Vector3(-1307.415f,-96.62997f , 731.0947f);
		Path[5][4] = new Vector3(-961.8945f,-96.62997f , 690.4485f);
		Path[5][5] = new Vector3(-899.9255f,-96.62997f , 731.8912f);
		Path[5][6] = new Vector3(-963.4254f,-96.62997f , 1159.156f);
		Path[5][7] = new Vector3(-1248.361f,-96.62997f , 1763.248f);
		Path[5][8] = new Vector3(-1337.779f,-96.62997f , 1799.097f);
		////// Path 7
		Path[6][0] = new Vector3(-895.6017f,-96.62997f , 11.81939f);
		Path[6][1] = new Vector3( -947.8452f,-96.62997f , 123.2315f);
		Path[6][2] = new Vector3(-1007.874f,-96.62997f , 207.7543f);
		Path[6][3] = new Vector3(-991.9222f,-96.62997f , 268.3385f);
		Path[6][4] = new Vector3(-138.8204f,-96.62997f , 236.2945f);
		Path[6][5] = new Vector3(-138.8204f,-96.62997f , 56.18953f);
		
		///////////////////
		i=2;
		
		
		// Movement starts toward waypoint 1, not 0, and i starts at 2. So the first arrival
		// retargets waypoint 2.
		move = true; 
		finishPoint = Path[assigned_Path][1]; 
		
		
		
	} 
	
	// Update is called once per frame
	void Update () { 
		//check if we are getting close
		if(move){ 
			// Squared distance avoids a square root while giving the same comparison as the plain
			// distance against closeDistance.
			if((finishPoint - myTransform.position).sqrMagnitude 
			   <= closeDistance*closeDistance){ 
				//update finishpoint 
				move= false;
				UpdateCheckPoint(); 
			}else{ 
				//smoothly translate us toward our next checkpoint 
				myTransform.LookAt(finishPoint); 
				// LookAt first makes local forward point at the target, so this step of speed
				// times deltaTime moves straight toward it.
				myTransform.Translate(Vector3.forward*Time.deltaTime*speed); 
				
			} 
		} 
		
	} 
	/// <summary>
	/// Takes the target before incrementing, so i always stays one waypoint ahead of finishPoint.
	/// </summary>
	void UpdateCheckPoint(){ 
		//change out our finishpoint 
		
		finishPoint = Path[assigned_Path][i]; 
		move = true;
		i++; 
		
		//check if we are at the end of our 
		//path, if so then loop around 
		if(i > Path[assigned_Path].Length - 1) 
		{ 
			// On a four-point route, i goes 2, 3, then 4 resets to 0, so the waypoints are visited
			// in the order 1, 2, 3, 0, 1, and so on.
			i = 0; 
		} 
	} 
	
	
	/// <summary>
	/// Places the object on waypoint i, advances i with wraparound, then lets UpdateCheckPoint aim
	/// at the following waypoint. For example, with i = 3 on a four-point route, the object lands
	/// on waypoint 3, targets waypoint 0, and leaves i at 1.
	/// </summary>
	public void Reposition(){
		myTransform.position = Path[assigned_Path][i];
		move = false;
		i++; 
		
		//check if we are at the end of our 
		//path, if so then loop around 
		if(i > Path[assigned_Path].Length - 1) 
		{ 
			i = 0; 
		} 
		UpdateCheckPoint();
		// dead is cleared only after the object is back on its route and moving again.
		dead = false;
		
	}

}
