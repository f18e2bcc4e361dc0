/*
 * Holds a restaurant scene's layout and answers position queries: queue, screen edges around the
 * camera point, leave point, tables, stoves, and order and serving tables. Seats are numbered
 * globally by walking _tables in order and concatenating each table's Seats, and each seat lookup
 * maps that number back to a table and a local index. Waypoints gathered in Awake are searched by
 * distance, clear line and axis direction.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Probe_Helper_Scene : MonoBehaviour {
	public float QueInterval{
		get{ return _queInterval; }
	}
    public Vector3 QueStartPos{
		get{ return _queArea.position; }
    }
    public Vector2Int QueDirection{
		get{ return _queDirection; }
    }
	public Vector3 LeavePos{
		get{ return _leavPos.position; }
	}
	public Vector3 CameraPos{
		get{ return _cameraPos.transform.position; }
	}
	public List<Probe_Helper_Table> Tables{
		get{ return _tables; }
	}
	public List<Probe_Helper_Table> Stoves{
		get{ return _stoves; }
	}
	public Probe_Helper_Table DishTable{
		get{ return _serveTable; }
	}
	public Probe_Helper_Table OrderTable{
		get{ return _orderTable; }
	}
	public float[,] ConnectMatrix{
		get{ return connectMatrix; }
	}
	/// <summary>
	/// Gap from the queue start to the screen edge the queue runs toward, clamped at 0; a direction
	/// other than right or left also gives 0.
	/// </summary>
	public float GetQueVisibleDistance() {
        float dist = 0;
        if(QueDirection == Vector2Int.right) {
            dist = GetRight() - QueStartPos.x;
        } else if(QueDirection == Vector2Int.left) {
            dist = QueStartPos.x - GetLeft();
        }
        if(dist < 0) {
            dist = 0;
        }

        return dist;
    }

	public Vector3 GetCustomerBornPos(){
		Vector3 pos = QueStartPos;
		// One queue interval beyond the right screen edge, at the queue start's y and z; with
		// right edge 3.75 and interval 1, x is 4.75.
		pos.x = GetRight() + _queInterval;
		return pos;
	}

	//----Unity Method Start----
	void Awake () {
		// 初始化寻路点
		wayPointTransforms= new List<Transform>();
		// Replaces the serialized list. GetComponentsInChildren returns the parent plus all active
		// descendants, nested ones included, in hierarchy order; the list index becomes the
		// waypoint number the queries below use.
		var FatherObj = base.transform.Find(WAY_POINT);
		foreach(Transform child in FatherObj.GetComponentsInChildren<Transform>()) {
			if(child != FatherObj) {
                wayPointTransforms.Add(child);
            }
		}
	}
	
	void Update () {
		
	}
	//----Unity Method End----


	/// <summary>
	/// 获得第index个座位的GameObject
	/// </summary>
	public GameObject GetSeat(int index) {
		// The map is built on first use and never rebuilt, so later seat changes are not numbered;
		// an index with no entry throws KeyNotFoundException.
		if(seatMap == null) {
			GetSeatMap();
		}
		return seatMap[index];
	}

	/// <summary>
	/// A 2-seat table faces up; on a 4-seat table local seats 0 and 1 face up and 2 and 3 face
	/// down. With tables of 2 and 4 seats, seat 4 is local seat 2 of the second table, so down.
	/// Other seat counts or seats past the end give up.
	/// </summary>
	public Vector2 GetSeatFaceDirection(int index_seat) {
		int alreadyChecked = 0;
		foreach(Probe_Helper_Table table in _tables) {
			int nowChecked = alreadyChecked + table.Seats.Count;
			if(index_seat < nowChecked) {
				if(table.Seats.Count == 2) {
					return Vector2.up;
				}else if(table.Seats.Count == 4){
					for(int i = 0; i < table.Seats.Count; i++) {
						if(alreadyChecked + i == index_seat) {
							if(i < 2) {
								return Vector2.up;
							}else{
								return Vector2.down;
							}
						}
					}
				}
			}
			alreadyChecked = nowChecked;
		}
		return Vector2.up;
	}

	/// <summary>
	/// 根据桌子编号获取座位编号
	/// </summary>
	public int GetSeatNumByTableNum(int tableNum) {
		// Sum of the seats of all tables before tableNum; with tables of 2, 4 and 4 seats,
		// tableNum 2 gives 6. Values past the table count stop at the total seat count.
		int num = 0;
		for(int i = 0; i < tableNum && i < _tables.Count; i++) {
			num += _tables[i].Seats.Count;
		}
		return num;
	}

	void GetSeatMap() {
		seatMap = new Dictionary<int, GameObject>();
		foreach(Probe_Helper_Table table in _tables) {
			foreach(GameObject seat in table.Seats) {
				int index = seatMap.Count;
				seatMap.Add(index, seat);
			}
		}
	}

	/// <summary>
	/// 获得第index个桌子
	/// </summary>
	public Probe_Helper_Table GetTable(int index) {
		return _tables[index];
	}

	/// <summary>
	/// 获取第index_stove个炉灶
	/// </summary>
	public Probe_Helper_Table GetStove(int index_stove) {
		return _stoves[index_stove];
	}

	/// <summary>
	/// 某一号座位的SpriteRenderer排序
	/// </summary>
	public int GetSeatOrderInLayer(int index) {
		GameObject seat = GetSeat(index);
		if(seat != null) {
			return seat.GetComponent<SpriteRenderer>().sortingOrder;
		}
		return 0;
	}

	/// <summary>
	/// 获取某一号桌子位置（工作点）
	/// </summary>
	public Vector3 GetChefPos(int index) {
		if(index < _stoves.Count) {
			return _stoves[index].ChefPos();
		}
		return Vector3.zero;
	}

	public float GetRight() {
        // Offset is orthographicSize scaled by 750/1334: a size of 6.67 gives 6.67 / 1334 * 750 =
        // 3.75, so with the camera point at x 0 the right edge is 3.75. GetLeft subtracts the same
        // offset.
        return _cameraPos.position.x + GameManager.MainCamera.orthographicSize / 1334 * 750;
    }

    public float GetLeft() {
        return _cameraPos.position.x - GameManager.MainCamera.orthographicSize / 1334 * 750;
    }

	public Vector3 GetOrderTablePos(int index) {
		if(_orderTable != null) {
			return _orderTable.GetDishPosByIndex(index);
		}
		return Vector3.zero;
	}
	public int GetOrderTableSortingOrder() {
		if(_orderTable != null) {
			return _orderTable.GetTableSortingOrder();
		}
		return 0;
	}

	public Probe_Helper_Table GetTableBySeatIndex(int index_seat) {
		int alreadyChecked = 0;
		foreach(Probe_Helper_Table table in _tables) {
			alreadyChecked += table.Seats.Count;
			if(index_seat < alreadyChecked) {
				return table;
			}
		}
		return null;
	}

	public Vector3 GetDishPosBySeatIndex(int index_seat) {
		int alreadyChecked = 0;
		foreach(Probe_Helper_Table table in _tables) {
			int nowChecked = alreadyChecked + table.Seats.Count;
			if(index_seat < nowChecked) {
				// Local index inside the matched table: with tables of 2 and 4 seats, seat 3 gives
				// local index 1 of the second table. Past the last seat the result is
				// Vector3.zero.
				int index_dish = index_seat - alreadyChecked;
				return table.GetDishPosByIndex(index_dish);
			}
			alreadyChecked = nowChecked;
		}
		return Vector3.zero;
	}

	public Vector3 GetServePosBySeatIndex(int index_seat) {
		int alreadyChecked = 0;
		foreach(Probe_Helper_Table table in _tables) {
			int nowChecked = alreadyChecked + table.Seats.Count;
			if(index_seat < nowChecked) {
				int index_dish = index_seat - alreadyChecked;
				return table.GetServePosByIndex(index_dish);
			}
			alreadyChecked = nowChecked;
		}
		return Vector3.zero;
	}

	public int GetDishSortingOrderBySeatIndex(int index_seat) {
		int alreadyChecked = 0;
		foreach(Probe_Helper_Table table in _tables) {
			int nowChecked = alreadyChecked + table.Seats.Count;
			if(index_seat < nowChecked) {
				int index_dish = index_seat - alreadyChecked;
				return table.GetDishSortingOrderByIndex(index_dish);
			}
			alreadyChecked = nowChecked;
		}
		return 0;
	}

	/// <summary>
	/// 获得第index个寻路点的Transform
	/// </summary>
	public Vector3 GetWayPointPosition(int index) {
		if(index < wayPointTransforms.Count) {
			return wayPointTransforms[index].position;
		}
		return Vector3.zero;
	}

	/// <summary>
	/// 获得距离 位置 指定 的 最近寻路点 编号
	/// </summary>
	public int GetWayPointNearestTo(Vector3 thePos) {
		// Squared distances keep the same order as real ones. Only waypoints reachable in a
		// straight line without crossing a table collider count; -1 when none does.
		float minDist = float.MaxValue;
		int result = -1;
		for(int i = 0; i < wayPointTransforms.Count; i++) {
			float thisDist = (thePos - wayPointTransforms[i].position).sqrMagnitude;
			if(minDist > thisDist && IsTowPositionDirectThrough(thePos, wayPointTransforms[i].position)) {
				minDist = thisDist;
				result = i;
			}
		}
		return result;
	}

	/// <summary>
	/// 获取某一点方向上的一个有效寻路点
	/// </summary>
	public int GetWayPointInDirection(int index, Vector2 direction) {
		float minDist = float.MaxValue;
		int result = -1;
		// 向上
		if(direction == Vector2.up) {
			for(int i = 0; i < wayPointTransforms.Count; i++) {
				// Candidates must share the start waypoint's exact x (y for left and right), since
				// floats are compared with ==, and lie strictly on the requested side; the nearest
				// wins. Other directions, or no candidate, give -1.
				if(i != index && wayPointTransforms[i].position.x == wayPointTransforms[index].position.x 
					&& wayPointTransforms[i].position.y > wayPointTransforms[index].position.y){
					float thisDist = wayPointTransforms[i].position.y - wayPointTransforms[index].position.y;
					if(thisDist < minDist) {
						minDist = thisDist;
						result = i;
					}
				}
			}
		}else if(direction == Vector2.down) {
			for(int i = 0; i < wayPointTransforms.Count; i++) {
				if(i != index && wayPointTransforms[i].position.x == wayPointTransforms[index].position.x 
					&& wayPointTransforms[i].position.y < wayPointTransforms[index].position.y){
					float thisDist = wayPointTransforms[index].position.y - wayPointTransforms[i].position.y;
					if(thisDist < minDist) {
						minDist = thisDist;
						result = i;
					}
				}
			}
		}else if(direction == Vector2.right) {
			for(int i = 0; i < wayPointTransforms.Count; i++) {
				if(i != index && wayPointTransforms[i].position.y == wayPointTransforms[index].position.y 
					&& wayPointTransforms[i].position.x > wayPointTransforms[index].position.x){
					float thisDist = wayPointTransforms[i].position.x - wayPointTransforms[index].position.x;
					if(thisDist < minDist) {
						minDist = thisDist;
						result = i;
					}
				}
			}
		}else if(direction == Vector2.left) {
			for(int i = 0; i < wayPointTransforms.Count; i++) {
				if(i != index && wayPointTransforms[i].position.y == wayPointTransforms[index].position.y 
					&& wayPointTransforms[i].position.x < wayPointTransforms[index].position.x){
					float thisDist = wayPointTransforms[index].position.x - wayPointTransforms[i].position.x;
					if(thisDist < minDist) {
						minDist = thisDist;
						result = i;
					}
				}
			}
		}
		return result;
	}

	public bool IsTowPositionDirectThrough(Vector2 pos1, Vector2 pos2) {
		Vector2 dir = (pos2 - pos1).normalized;
		float dist = (pos1 - pos2).magnitude;
		// Casts only along the segment from pos1 to pos2; a hit whose collider carries a
		// Probe_Helper_Table counts as blocked, and other colliders are ignored.
		RaycastHit2D[] collections = Physics2D.RaycastAll(pos1, dir, dist);
		foreach(RaycastHit2D c in collections) {
			if(c.collider != null && c.collider.GetComponent<Probe_Helper_Table>() != null) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Tables before tableIndexToUnlock are unlocked and the rest locked; only that table shows the
	/// unlock button with its cost. With 4 tables and index 2: 0 and 1 unlocked, 2 and 3 locked,
	/// button on 2. An index at or past the count unlocks all with no button.
	/// </summary>
	public void SetTableLockState(int tableIndexToUnlock, int unlockConsume) {
		for(int i = 0; i < _tables.Count; i++) {
			if(i < tableIndexToUnlock) {
				_tables[i].SetTableLock(false);
			}else {
				_tables[i].SetTableLock(true);
			}
			if(i == tableIndexToUnlock){
				_tables[i].ShowUnlockButton(true, unlockConsume);
			}else {
				_tables[i].ShowUnlockButton(false, 0);
			}
			
		}
	}
    public void showUnlockEffect(int index)
    {
        Probe_Helper_Table tabel = _tables[index];
        // Shows the table's fx_shengji_04 child and registers a TimerManager callback, with
        // arguments 2f and 1, that hides the same child.
        tabel.transform.Find("fx_shengji_04").gameObject.SetActive(true);
        TimerManager.Register(2f, 1, delegate (object[] p)
        {
            tabel.transform.Find("fx_shengji_04").gameObject.SetActive(false);
        }, null);
    }
	//----Data Start----
	#region 数据
	const string WAY_POINT = "WayPos";

	[SerializeField]
	List<Transform> wayPointTransforms;
	[SerializeField]
	List<Probe_Helper_Table> _tables;
	[SerializeField]
	List<Probe_Helper_Table> _stoves;
	[SerializeField]
	Probe_Helper_Table _serveTable;
	[SerializeField]
	Probe_Helper_Table _orderTable;
	[SerializeField]
	Transform _cameraPos;
	[SerializeField]
	Transform _queArea;
	[SerializeField]
	float _queWidth;
	[SerializeField]
	float _queInterval;
	[SerializeField]
	Vector2Int _queDirection;
	[SerializeField]
	Transform _leavPos;

	Dictionary<int, GameObject> seatMap;

	float[,] connectMatrix = new float[30,30];
	#endregion
}
