/*
 * Runs one snack-bar level: it builds the scene, spawns waiters and chefs, and moves customers and
 * their orders from the queue through seating, ordering, cooking, serving, eating, leaving and
 * table cleaning. An order passes through queueOrderToReceive, queueOrderToCook, cookingOrder,
 * queueOrderToServe (or a waiter's hand) and orderListServed before it is destroyed. Many of these
 * hand-offs happen in animation or path-finding callbacks, so an order can sit in no list while it
 * is in flight. Each frame Update seats queued customers, advances the stoves, then gives idle
 * waiters work. A WaiterID of -1 marks an order that no waiter has claimed. InitSnackBar must run
 * first, because Update does nothing while the map data lookup is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Google.Protobuf.Collections;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Contral_SnackBar : MonoBehaviour {

    /// <summary>
    /// Key into MapLevelLib. DataRt re-resolves the map data from it on every access, so it must be
    /// set before any other member runs.
    /// </summary>
    private long mapRtID;
    private Probe_Helper_Scene _scene;
    private CustomerIndustory customerProductor;
    private OrderIndustory orderProductor;
    
    // queues and datas
    private Dictionary<int, long> seatOccupiedData = new Dictionary<int, long>();
    /// <summary>
    /// Customer ids waiting in line, with index 0 at the head. A customer's index is its queue
    /// slot, and the slot's position comes from GetCustomerQueuePos. The seatOccupiedData
    /// dictionary above maps a seat index to the seated customer id, and its entry count is used as
    /// the number of occupied seats.
    /// </summary>
    private List<long> queueCustomer = new List<long>();
    /// <summary>
    /// FIFO of orders taken from customers and waiting for a free stove.
    /// </summary>
    private Queue<DataRt_SnackOrder> queueOrderToCook = new Queue<DataRt_SnackOrder>();
    /// <summary>
    /// Keyed by stove index, which is also the chef index. While a key is present that stove takes
    /// no new order, even during the begin-cook animation before the state becomes cooking.
    /// </summary>
    private Dictionary<int, DataRt_SnackOrder> cookingOrder = new Dictionary<int, DataRt_SnackOrder>();
    /// <summary>
    /// Cooked dishes on the dish table. An order leaves this list only when a waiter reaches the
    /// table to pick it up, not when it is claimed.
    /// </summary>
    private List<DataRt_SnackOrder> queueOrderToServe = new List<DataRt_SnackOrder>();
    /// <summary>
    /// Orders placed by seated customers that no one has taken yet. They are removed by
    /// ReceiveAnOrder, whether a waiter or a player click took them.
    /// </summary>
    private List<DataRt_SnackOrder> queueOrderToReceive = new List<DataRt_SnackOrder>();
    /// <summary>
    /// Orders that have been served. They stay here while the customer eats and after they leave,
    /// until a waiter or a click clears the table.
    /// </summary>
    private List<DataRt_SnackOrder> orderListServed = new List<DataRt_SnackOrder>();
    
    /// <summary>
    /// Ids of waiter data registered in Lib_Waiters, in creation order. Their count is compared
    /// with WaiterNumUnlocked when staff are added.
    /// </summary>
    private List<long> waiterList = new List<long>();
    /// <summary>
    /// Ids of chef data. The index in this list must match the stove index, because UpdateCooking
    /// reads chefList[index] for stove index.
    /// </summary>
    private List<long> chefList = new List<long>();
    
	// crazy time
	private bool speedUpOn = false;
	private bool crazyModeOn = false;

    // ------------------------------
    // Public interface
    // ------------------------------
    public long DataRtID => mapRtID;
    /// <summary>
    /// Looked up by id on every access, so it can be null if the map is not registered. Update and
    /// InitSnackBar both bail out in that case.
    /// </summary>
    public MapLevelRt DataRt => MapLevelLib.GetRtById(mapRtID);
    /// <summary>
    /// Converts the number of unlocked tables into a seat count through the scene. Seat indices 0
    /// to this value minus 1 are the ones that can be used.
    /// </summary>
    public int SeatNumUnlocked => _scene.GetSeatNumByTableNum(DataRt.TableNumUnlocked);
    public bool IsSpeedUpOn { get { return speedUpOn; } }
	public bool IsCrazyModeOn { get { return crazyModeOn; } }

    /// <summary>
    /// One-frame flag. The next UpdateCooking plays the level-up effect on every unlocked chef and
    /// then resets it to false. WaiterLvlUpEff works the same way in UpdateWaiterWork.
    /// </summary>
    public bool ChefLvlUpEff { get; set; }
    public bool WaiterLvlUpEff { get; set; }
    
    // snackbar 初始化
    public void InitSnackBar(long mapRtID)
    {
        // Stored before anything else, because DataRt on the next line resolves through this id.
        this.mapRtID = mapRtID;

        var rtMap = DataRt;
        // Without map data nothing is built, and Update keeps returning early.
        if (rtMap == null) return;
        
        // 向map数据注册自己
        rtMap.SetBar(this);
        // 根据数据实例化sence
        var newScene = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Scenes/Scene1"), transform);
        newScene.transform.position = Vector3.zero;
        _scene = newScene.GetComponent<Probe_Helper_Scene>();
        // The camera is moved to the position the scene prefab defines, once it has been
        // instantiated.
        GameManager.MainCamera.transform.position = _scene.CameraPos;
        
        // set up ui table event
        for (int i = 0; i < _scene.Tables.Count; i++)
        {
            // Every table gets both handlers. OnUnlockTable charges money, while OnAdUnlockTable
            // unlocks without a charge.
            var tableI = _scene.Tables[i];
            tableI.SetUnlockButtonOnClick(OnUnlockTable);
            tableI.SetAdUnlockButtonClick(OnAdUnlockTable);
        }
        // Passing false refreshes the lock display and the cost of the next table without playing
        // the unlock effect.
        SetTableUnlockState(false);
        
        // 根据氛围升级等级，增加服务生
        for (int i = 0; i < rtMap.WaiterNumUnlocked; i++) {
            // Waiters are created by index up to the unlocked count. Each name comes from the map
            // data for that index, which is the same scheme OnWaiterUpgrade uses when it adds
            // more.
            string waiterName = rtMap.GetWaiterNameByIndex(i);
            AddWaiter(waiterName);
        }
        // 根据厨师升级等级，增加厨师
        for (int i = 0; i < rtMap.ChefNumUnlocked; i++) {
            string chefName = rtMap.GetChefNameByIndex(i);
            long chefId = AddChef(chefName);
            // Chef i is placed at chef position i, which keeps the chef list index aligned with
            // the stove index that UpdateCooking relies on.
            GameManager.M_Database.Lib_Waiters.GetChef(chefId).SetPos(_scene.GetChefPos(i));
        }
        // 生成customer && order 生产线
        customerProductor = gameObject.AddComponent<CustomerIndustory>();
        customerProductor.InitIndustory();
        orderProductor = gameObject.AddComponent<OrderIndustory>();
        orderProductor.InitIndustory();
        // 添加init 流程
        initCustomers();
    }

    /// <summary>
    /// TableNumUnlocked doubles as the index of the next table to unlock. For example, with 3
    /// tables unlocked and 5 entries in TableUnlockList, the cost shown is entry 3. Once every
    /// table is unlocked the cost is -1.
    /// </summary>
    public void SetTableUnlockState(bool isUnlock)
    {
        var unlockConsume = -1;
        var unlockTableValue = DataRt.TableNumUnlocked;
        if (DataRt.TableNumUnlocked < DataRt.ProtoData.TableUnlockList.Count)
        {
            unlockConsume = DataRt.ProtoData.TableUnlockList[unlockTableValue].Consume;
        }
        _scene.SetTableLockState(unlockTableValue, unlockConsume);

        if (isUnlock)
        {
            // After an unlock the counter has already been incremented, so value minus 1 is the
            // table that was just opened.
            _scene.showUnlockEffect(unlockTableValue - 1);
        }
    }
    
    // 收到一个订单，现在将订单加入做菜队列，并产生订单tagUI
    public void ReceiveAnOrder(DataRt_SnackOrder newOrder)
    {
        var customer = GameManager.M_Database.Lib_Customers.GetCustomer(newOrder.CustomerID);
        // Removed at once, so GetOrderCanReceive cannot hand this order to a waiter while its tag
        // flies to the order table.
        queueOrderToReceive.Remove(newOrder);
        // The target slot is chosen from the current cook-queue length before the order is
        // enqueued. Queueing and the order table refresh happen only when the flight animation
        // finishes.
        GameManager.M_Animation.AddMotionReceiveOrder(customer.GetTalkBoxPos(), GetOrderTablePosToFlowTo(), newOrder.DishID, () =>
        {
            newOrder.State = DataRt_SnackOrder.OrderState.waitingCook;
            newOrder.OrderHelp.OnSetOrderState(DataRt_SnackOrder.OrderState.waitingCook);
            var sortingOrder = GetOrderTableSortingOrder();
            newOrder.OrderHelp.SetSortingOrder(sortingOrder);
            queueOrderToCook.Enqueue(newOrder);
            SetOrderTable();
        });
    }
    
    /// <summary>
    /// Handles a player tap on an order. It takes the same receive path as a waiter, but first
    /// cancels any waiter already walking to take this order.
    /// </summary>
    public void OnReceiveOrderByClick(DataRt_SnackOrder theOrder)
    {
        // A claimed order carries its waiter's id. That waiter's path is removed and its task
        // cleared so it becomes free for other work.
        if (theOrder.WaiterID != -1)
        {
            var waiter = GameManager.M_Database.Lib_Waiters.GetWaiter(theOrder.WaiterID);
            GameManager.M_Move.RemoveWayFinding(waiter.Role);
            waiter.ClearCurTask();
        }

        var customer = GameManager.M_Database.Lib_Customers.GetCustomer(theOrder.CustomerID);
        if (customer != null)
        {
            customer.OnMyOrderReceived();
        }
        // Done before ReceiveAnOrder so the order's own state reflects receipt before it moves
        // into the cook pipeline.
        theOrder.OnReceived();
        ReceiveAnOrder(theOrder);
        AudioManager.Am.PlaySound("Sound/dianji");
    }

    /// <summary>
    /// Claims a finished order for cleaning. Setting WaiterID stops GetOrderCanClean from giving
    /// the same table to a second waiter.
    /// </summary>
    public void OnClearAnOrderBegin(DataRt_SnackOrder theOrder, DataRt_Waiter theWaiter)
    {
        theOrder.WaiterID = theWaiter.ID;
        theWaiter.SetState(DataRt_Waiter.WaiterState.cleaningSeat);
        
        theWaiter.Role.WalkEmptyHanded();
    }

    /// <summary>
    /// Finishes cleaning. It frees the waiter if one is attached, then releases the seat, which is
    /// the point where the seat becomes free for the queue. It hides the order and destroys it
    /// through the order producer.
    /// </summary>
    public void OnClearAnOrderEnd(DataRt_SnackOrder theOrder)
    {
        var waiter = GameManager.M_Database.Lib_Waiters.GetWaiter(theOrder.WaiterID);
        if (waiter != null)
        {
            waiter.SetState(DataRt_Waiter.WaiterState.edle);
            waiter.Role.Stand();
        }
        
        // The customer has already left by now. The seat only becomes available here, so
        // UpdateCustomer cannot reseat it before the table is cleared.
        seatOccupiedData.Remove(theOrder.SeatNumber);
        theOrder.SetRootActive(false);
        orderListServed.Remove(theOrder);
        orderProductor.DestroyOrder(theOrder, false);
    }
    
    // 在没有被清理员及时清理，然后删除余留餐盘
    public void OnClearDishRemainByClick(DataRt_SnackOrder theOrder)
    {
        // Only orders in the done state, meaning the customer finished eating, can be cleared by
        // tap. Taps at other states only play the click sound.
        if (theOrder.State == DataRt_SnackOrder.OrderState.done)
        {
            var waiter = GameManager.M_Database.Lib_Waiters.GetWaiter(theOrder.WaiterID);
            if (waiter != null)
            {
                GameManager.M_Move.RemoveWayFinding(waiter.Role);
                waiter.ClearCurTask();
                // Reset before OnClearAnOrderEnd, so that method no longer refers to the waiter
                // whose task was just cancelled.
                theOrder.WaiterID = -1;
            }
            OnClearAnOrderEnd(theOrder);
        }
        AudioManager.Am.PlaySound("Sound/dianji");
    }
    
    // 确认送出一个订单
    public void ServeAnOrder(DataRt_SnackOrder theOrder)
    {
        // Pays for the dish and moves it from the waiter's hand onto the customer's table spot.
        theOrder.SetDishFlip(false);
        // The dish price at its level is credited both as money and as experience. For example, a
        // price of 30 adds 30 money and 30 exp.
        int price = DishesLib.GetProtoById(theOrder.DishID).GetPrice(theOrder.DishLevel);
        GameManager.M_DataRt.PlayerData.AddMoney(price);
        GameManager.M_DataRt.PlayerData.AddExp(price);
        GameManager.M_UI.MainUI.RefreshAllButMoney();
        
        GameManager.M_UI.MainUI.PlayMoneyAction(theOrder.OrderHelp.transform.position);
        
        orderListServed.Add(theOrder);
        theOrder.OnServed();
        // The seat is found by scanning seatOccupiedData for the customer id. The result places
        // the dish and sets its sorting order for that seat.
        var seatId = GetSeatIndexByCustomerId(theOrder.CustomerID);
        theOrder.SetPos(_scene.GetDishPosBySeatIndex(seatId));
        theOrder.SetSortingOrder(_scene.GetDishSortingOrderBySeatIndex(seatId));
        
        AudioManager.Am.PlaySound("Sound/shouqian");
    }

    /// <summary>
    /// The order matters: seating happens first, then cooking, then waiter assignment. A seated
    /// customer's order can therefore only appear for waiters after its arrival callback.
    /// </summary>
    private void Update()
    {
        if (DataRt == null) return;
        
        // 更新顾客
        UpdateCustomer();
        UpdateCooking();
        UpdateWaiterWork();
    }

    /// <summary>
    /// Each unlocked stove either advances its current order or pulls the next order from
    /// queueOrderToCook.
    /// </summary>
    private void UpdateCooking()
    {
        for (int index = 0; index < DataRt.ChefNumUnlocked; index++)
        {
            Probe_Helper_Table curStove = _scene.GetStove(index);
            // This relies on chefList holding at least ChefNumUnlocked ids, which InitSnackBar and
            // OnChefUpgrade maintain.
            DataRt_Chef chefI = GameManager.M_Database.Lib_Waiters.GetChef(chefList[index]);
            if (cookingOrder.ContainsKey(index))
            {
                DataRt_SnackOrder orderI = cookingOrder[index];
                // An order can be in cookingOrder but not yet cooking while the begin-cook
                // animation plays. In that case the stove just waits.
                if (orderI.State == DataRt_SnackOrder.OrderState.cooking)
                {
                    var cookSpeed = DataRt.ChefSpeed;
                    // Progress grows by ChefSpeed times frame time. For example, at speed 0.5 and
                    // 0.02 s per frame, each frame adds 0.01.
                    var cookDone = orderI.UpdateCookProcess(cookSpeed * Time.deltaTime);
                    curStove.SetCookProcess(orderI.CookProcess);
                    if (cookDone)
                    {
                        chefI.Role.OnCookDone();
                        // The stove is freed at once, so it can take the next order on the next
                        // frame while this dish is still flying to the dish table.
                        cookingOrder.Remove(index);
                        curStove.OnCookDone();
                        orderI.ShowSprite(false);
                        GameManager.M_Animation.AddMotionCookOver(curStove.GetCookPos(), GetDishTablePosToFlowTo(), orderI.DishID, orderI.DishLevel, () =>
                        {
                            orderI.ShowSprite(true);
                            orderI.WaitForServe();
                            orderI.OrderHelp.SetSortingOrder(_scene.DishTable.GetDishTableSortingOrder());
                            // The dish enters the serve list only when its flight ends.
                            // GetDishTablePosToFlowTo was evaluated earlier, at the start of the
                            // flight.
                            queueOrderToServe.Add(orderI);
                            SetDishTable();
                        });
                        // 订单做下，设置相应饭队
                    }
                }
            }
            else if (queueOrderToCook.Count > 0)
            {
                // The order table is refreshed right after dequeueing, so the remaining tags shift
                // up and the overflow tip updates.
                DataRt_SnackOrder newToCook = queueOrderToCook.Dequeue();
                SetOrderTable();
                // The stove is reserved before the animation so that the next frame does not
                // assign it a second order. StartCook in the callback makes the order's state
                // cooking.
                cookingOrder.Add(index, newToCook);
                // 订单排队到炉前，开始制作，设置相依队列
                GameManager.M_Animation.AddMotionBeginCook(_scene.GetOrderTablePos(0), curStove.GetCookPos(), newToCook.DishID, () =>
                {
                    chefI.Role.OnCookBegin();
                    
                    newToCook.StartCook(curStove);
                    curStove.OnCookBegin();
                });
            }
            
            // The level-up effect plays on each unlocked chef in this pass. The flag is cleared
            // after the loop so all chefs see it.
            if (ChefLvlUpEff)
            {
                chefI.Role.onLvlUp();
            }
        }
        
        if (ChefLvlUpEff)
        {
            ChefLvlUpEff = false;
        }
    }

    /// <summary>
    /// Idle waiters pick one task per frame, by priority: take an order, then carry a dish, then
    /// clean a table. The busy states advance the serve trip.
    /// </summary>
    private void UpdateWaiterWork()
    {
        foreach (long waiterI in waiterList)
        {
            var curWaiter = GameManager.M_Database.Lib_Waiters.GetWaiter(waiterI);
            // The three lookups run for every idle waiter. Claims made for earlier waiters in the
            // same loop are already visible, because claiming writes WaiterID.
            if (curWaiter.State == DataRt_Waiter.WaiterState.edle)
            {
                var orderToReceive = GetOrderCanReceive();
                var orderToServe = GetOrderCanServe();
                var orderToClean = GetOrderCanClean();
                if (orderToReceive != null)
                {
                    var curCustomer = GameManager.M_Database.Lib_Customers.GetCustomer(orderToReceive.CustomerID);
                    // 如果有为接单态的订单，则执行接单任务
                    curWaiter.SetState(DataRt_Waiter.WaiterState.takingOrder);
                    curWaiter.Order = orderToReceive;
                    // Claims the order so that other waiters skip it. The actual receipt happens
                    // only after the walk and the order animation finish.
                    orderToReceive.ToBeReceivedByWaiter(curWaiter);
                    curWaiter.Role.WalkWithMenu();

                    UnityAction OnArriveAndReceivOrder = () =>
                    {
                        curWaiter.Role.ReceiveOrder(() =>
                        {
                            curWaiter.ClearCurTask();
                            // 更改状态，控制点击无效
                            curCustomer.OnMyOrderReceived();
                            orderToReceive.OnReceived();
                            ReceiveAnOrder(orderToReceive);
                        });
                    };
                    // The waiter walks to the serving spot of the order's seat. On arrival it
                    // plays the take-order animation, then runs the same receipt steps as a player
                    // tap.
                    GameManager.M_Move.AddWayFinding(_scene, curWaiter.Role, _scene.GetServePosBySeatIndex(orderToReceive.SeatNumber),
                        OnArriveAndReceivOrder);
                } 
                else if (orderToServe != null)
                {
                    var curCustomer = GameManager.M_Database.Lib_Customers.GetCustomer(orderToServe.CustomerID);
                    // 取到图，走到table
                    curWaiter.SetState(DataRt_Waiter.WaiterState.takingDish);
                    // Claiming through WaiterID keeps other waiters away while this one walks to
                    // the dish table.
                    orderToServe.WaiterID = curWaiter.ID;
                    
                    curWaiter.Role.WalkEmptyHanded();
                    
                    // On reaching the dish table the waiter takes the dish, and the order leaves
                    // queueOrderToServe. The next frame's takingDish branch sends the waiter to
                    // the customer.
                    GameManager.M_Move.AddWayFinding(_scene, curWaiter.Role, _scene.DishTable.GetDishTakePos(),
                        () =>
                        {
                            // 接取食物的方法
                            curWaiter.Role.WalkWithDish();
                            curWaiter.Order = orderToServe;
                            // The dish table is refreshed so the remaining dishes move up into the
                            // visible slots.
                            queueOrderToServe.Remove(orderToServe);
                            SetDishTable();
                        });
                } 
                else if (orderToClean != null)
                {
                    // 取Order——去订单位置（有图）——清理（空手）清桌子动画
                    OnClearAnOrderBegin(orderToClean, curWaiter);
                    // The facing of the seat is captured now, so the table-clearing animation
                    // faces the seat when the waiter arrives.
                    var faceDirection = _scene.GetSeatFaceDirection(orderToClean.SeatNumber);
                    GameManager.M_Move.AddWayFinding(_scene, curWaiter.Role,
                        _scene.GetServePosBySeatIndex(orderToClean.SeatNumber), () =>
                        {
                            curWaiter.Role.ClearTableFacing(()=>
                            {
                                OnClearAnOrderEnd(orderToClean);
                            }, faceDirection);
                        }, false);
                }
            } else if (curWaiter.State == DataRt_Waiter.WaiterState.takingDish)
            {
                // 走到客户桌面
                if (curWaiter.Order != null)
                {
                    // Curwaiter.Order stays null until the dish-table callback sets it, so this
                    // branch waits. Once it is set, the state changes to servingDish at once, so
                    // the walk is queued only one time.
                    var curCustomer = GameManager.M_Database.Lib_Customers.GetCustomer(curWaiter.Order.CustomerID);
                    curWaiter.SetState(DataRt_Waiter.WaiterState.servingDish);
                    GameManager.M_Move.AddWayFinding(_scene, curWaiter.Role, _scene.GetServePosBySeatIndex(curWaiter.Order.SeatNumber),
                        () =>
                        {
                            ServeAnOrder(curWaiter.Order);
                            
                            // The waiter is made idle only after the dish is served, so
                            // UpdateWaiterWork can give it a new task on a later frame.
                            curWaiter.SetState(DataRt_Waiter.WaiterState.edle);
                            curWaiter.Order = null;
                            curWaiter.Role.Stand();

                            curCustomer.State = DataRt_Customer.CustomerState.havingMeal;
                            curCustomer.Role.Eat();
                        }
                    );
                }
            } else if (curWaiter.State == DataRt_Waiter.WaiterState.servingDish)
            {
                // While walking, the carried dish follows the waiter's food anchor and sits one
                // sorting layer above the waiter. It is flipped when the waiter is not facing
                // forward.
                curWaiter.Order.SetPos(curWaiter.Role.GetFoodPos());
                curWaiter.Order.SetSortingOrder(curWaiter.SortingOrder + 1);
                if (curWaiter.Role.IsForward())
                {
                    curWaiter.Order.SetDishFlip(false);
                }
                else
                {
                    curWaiter.Order.SetDishFlip(true);
                }
            }
            
            // Same one-frame level-up effect as for chefs, played on each waiter and cleared after
            // the loop.
            if (WaiterLvlUpEff)
            {
                curWaiter.Role.onLvlUp();
            }
        }
        
        if (WaiterLvlUpEff)
        {
            WaiterLvlUpEff = false;
        }
    }

    private void UpdateCustomer()
    {
        // Seats are filled only while free seats and waiting customers both exist. The queue is
        // re-laid out afterwards so the remaining customers walk forward into the freed slots.
        if (seatOccupiedData.Count < SeatNumUnlocked && queueCustomer.Count > 0)
        {
            // Each ServeACustomer call normally takes the head of the queue and fills one seat, so
            // the loop ends when seats or customers run out.
            while(seatOccupiedData.Count < SeatNumUnlocked)
            {
                if(queueCustomer.Count == 0) break;
                ServeACustomer();
            }
            ResetQueueCustomer();
        }
        
        // 更新有人的座位的顾客状态，摆放食物等
        for (int i = 0; i < SeatNumUnlocked; i++)
        {
            // Walks the seat indices and skips empty seats. A seat whose customer lookup gives
            // null is also skipped, which happens after a leaving customer is deleted but before
            // the table is cleaned.
            if(!seatOccupiedData.ContainsKey(i)) continue;
            var customer = GameManager.M_Database.Lib_Customers.GetCustomer(seatOccupiedData[i]);
            if (customer == null) continue;
            var state = customer.State;
            switch (state)
            {
                case DataRt_Customer.CustomerState.havingMeal:
                    if (customer.IsMealDone())
                    {
                        // The served order is found by the customer's OrderID and marked finished,
                        // which makes it eligible for GetOrderCanClean. The seat itself stays
                        // occupied until cleaning.
                        orderListServed.Find((order) => order.ID == customer.OrderID).OnFinished();
                        customer.State = DataRt_Customer.CustomerState.done;
                        SeeOffACustomer(customer.ID);
                    }
                    break;
            }
        }
    }

    // 根据订单的状态进行处理，手动处理订单状态进行状态分流，然后是自动处理上菜
    private void HandleOrder(DataRt_SnackOrder order)
    {
        var state = order.State;
        switch (state)
        {
            case DataRt_SnackOrder.OrderState.waitingTake:
                break;
        }
    }

    // snackbar 门口的吸客点——新顾客点
    public Vector3 CustomerBornPos()
    {
        return _scene.GetCustomerBornPos();
    }

    // 获取一个空座位下标
    private int GetEmptySeat()
    {
        // Collects every unlocked seat with no entry and picks one at random. For example, with
        // seats 0 to 5 and seats 1 and 4 taken, it picks from [0, 2, 3, 5]. It returns -1 when all
        // seats are occupied.
        List<int> emptyList = new List<int>();

        for (int i0 = 0; i0 < SeatNumUnlocked; i0++)
        {
            if(!seatOccupiedData.ContainsKey(i0)) emptyList.Add(i0);
        }
        if (emptyList.Count > 0)
        {
            var randomSeat = UnityEngine.Random.Range(0, emptyList.Count);
            return emptyList[randomSeat];
        }
        
        return -1;
    }

    // 将新顾客加入队列，顾客移动到队列尾部（不能移动队列尾部时，顾客等待）
    public void ReceiveACustomer(long Id)
    {
        // When the queue is at QueueCustomerSizeMax the customer is not added or moved.
        if (queueCustomer.Count < DataRt.QueueCustomerSizeMax)
        {
            DataRt_Customer customer = GameManager.M_Database.Lib_Customers.GetCustomer(Id);
            if (customer != null)
            {
                // Computed before Add, so the new customer takes the slot equal to the old queue
                // length.
                Vector3 newPos = GetCustomerQueuePos();
                Vector3 bornPos = _scene.GetCustomerBornPos();
                customer.Role.transform.position = bornPos;
                queueCustomer.Add(Id);
                // 只有x轴距离大于0时，需要排队移动
                if (_scene.QueDirection == Vector2Int.right && newPos.x < bornPos.x || 
                    _scene.QueDirection == Vector2Int.left && newPos.x > bornPos.x)
                {
                    // The customer walks only when the slot lies on the side of the spawn point
                    // opposite QueDirection. Otherwise it is put straight into the slot and set
                    // inLine.
                    customer.Role.Walk();
                    GameManager.M_Move.AddWayFinding(_scene, customer.Role, newPos, () =>
                    {
                        customer.Role.Stand();
                        customer.State = DataRt_Customer.CustomerState.inLine;
                    }, false);
                }
                else {
                    customer.Role.transform.position = newPos;
                    customer.State = DataRt_Customer.CustomerState.inLine;
                    customer.Role.Stand();
                }
            }
        }
        
    }
    // 将队头顾客移入空座位——行走路线放入顾客中——座位标记变更，队头剥出
    public long ServeACustomer()
    {
        // Returns the seated customer's id, or -1 if no one was seated because the queue was empty
        // or no seat was free.
        long serverID = -1;
        var seatI = GetEmptySeat();
        if (queueCustomer.Count > 0 && seatI >= 0)
        {
            serverID = queueCustomer[0];
            DataRt_Customer curCustomer = GameManager.M_Database.Lib_Customers.GetCustomer(serverID);
            if (curCustomer != null)
            {
                // The head is removed and the seat recorded before the walk starts. A later
                // GetEmptySeat or queue reset therefore already sees the seat as taken.
                queueCustomer.RemoveAt(0);
                // dateset相应变更
                seatOccupiedData[seatI] = serverID;
                
                curCustomer.OnGotoSeat(seatI);
                
                // The customer leaves the queue from QueStartPos toward the seat. The order is
                // created only on arrival, so waiters cannot take it earlier.
                GameManager.M_Move.AddWayFindingOutQueue(_scene, curCustomer.Role, _scene.QueStartPos,
                _scene.GetSeat(seatI).transform.position, () =>
                {
                    curCustomer.OnArriveSeat();
                    // 建立front Order
                    DataRt_SnackOrder newOrder = orderProductor.ProductOrder(curCustomer);
                    curCustomer.OnMakeOrder(newOrder);
                    queueOrderToReceive.Add(newOrder);
                }, true);
            }
        }
        
        return serverID;
    }
    // 顾客离开：目的地位顾客出生点——游走——顾客与factory解绑
    public bool SeeOffACustomer(long Id)
    {
        // Only the walk out and the deletion happen here. The seat and the served order are
        // released later, in OnClearAnOrderEnd.
        DataRt_Customer curCustomer = GameManager.M_Database.Lib_Customers.GetCustomer(Id);
        curCustomer.Role.Walk();
        GameManager.M_Move.AddWayFinding(_scene, curCustomer.Role,  _scene.LeavePos, () =>
        {
            // The customer data is deleted and the object destroyed only after it reaches
            // LeavePos.
            GameManager.M_Database.Lib_Customers.DelCustomer(curCustomer.ID);
            customerProductor.DestroyCustomer(curCustomer);
        },false);
        return true;
    }

    // 排队队列是否装满了
    public bool CustomerQueueIsFull()
    {
        // True once the queue reaches QueueCustomerSizeMax, which is the point where
        // ReceiveACustomer stops adding.
        return queueCustomer.Count >= DataRt.QueueCustomerSizeMax;
    }
    
    // 重新整理队伍——队头开始，逐一排列
    public void ResetQueueCustomer()
    {
        // Sends every queued customer to the slot matching its current index, so gaps left by
        // seated customers close from the head.
        for (int i = 0; i < queueCustomer.Count; i++)
        {
            var newPos = GetCustomerQueuePos(i);
            DataRt_Customer customerI = GameManager.M_Database.Lib_Customers.GetCustomer(queueCustomer[i]);
            customerI.Role.Walk();
            GameManager.M_Move.AddWayFinding(_scene, customerI.Role, newPos, () =>
            {
                customerI.Role.Stand();
            }, true);
        }
    }

    private Vector3 GetCustomerQueuePos()
    {
        Vector3 newPos = _scene.QueStartPos;
        // The slot is offset along x by the queue length times QueInterval. For example, with 3
        // customers queued and an interval of 0.8, the new slot is at QueStartPos.x + 2.4.
        newPos.x += queueCustomer.Count * _scene.QueInterval;
        return newPos;
    }
    private Vector3 GetCustomerQueuePos(int index)
    {
        Vector3 newPos = _scene.QueStartPos;
        // Same offset as above, but for a given index, which ResetQueueCustomer uses to re-lay out
        // the line.
        newPos.x += index *_scene.QueInterval;
        return newPos;
    }



    // ------------------------------------------
    // 同订单交互api
    // ------------------------------------------
    // 可抢夺的订单
    private DataRt_SnackOrder GetOrderCanReceive()
    {
        // Returns the first waiting order that no waiter has claimed, in list order, or null if
        // there is none.
        foreach (var orderI in queueOrderToReceive)
        {
            if (orderI.WaiterID == -1) return orderI;
        }
        return null;
    }

    public int GetOrderTableSortingOrder()
    {
        // Returns 0 before InitSnackBar has created the scene.
        if (_scene != null)
        {
            return _scene.GetOrderTableSortingOrder();
        }

        return 0;
    }

    public void SetOrderTable()
    {
        var orderTable = _scene.OrderTable;
        if (orderTable != null)
        {
            // Set Dish poses
            var index = 0;
            foreach (var order in queueOrderToCook)
            {
                // Only as many orders as the order table has dish slots are shown, in queue order.
                // The rest are hidden. For example, with 3 slots and 5 queued orders, the last 2
                // are hidden.
                if (index < orderTable.DishPoses.Count)
                {
                    order.SetPos(orderTable.DishPoses[index].position);
                    order.SetRootActive(true);
                }
                else
                {
                    order.SetRootActive(false);
                }
                index++;
            }
            // Set tips
            if (queueOrderToCook.Count > orderTable.DishPoses.Count)
            {
                // When the queue overflows the slots, the tip shows the total queued count, which
                // would be 5 in the example above.
                orderTable.SetNumTip(queueOrderToCook.Count);
                orderTable.ShowNumTip(true);
            }
            else
            {
                orderTable.ShowNumTip(false);
            }
        }
    }

    public void SetDishTable()
    {
        // Lays out ready dishes on the dish table the same way SetOrderTable lays out queued
        // orders, and shows the count tip when there are more dishes than slots.
        var dishTable = _scene.DishTable;
        if (dishTable != null)
        {
            // Set Dish poses
            var index = 0;
            foreach (var order in queueOrderToServe)
            {
                if (index < dishTable.DishPoses.Count)
                {
                    order.SetPos(dishTable.OrderPoses[index].position);
                    order.SetRootActive(true);
                }
                else
                {
                    order.SetRootActive(false);
                }
                index++;
            }
            // Set tips
            if (queueOrderToServe.Count > dishTable.DishPoses.Count)
            {
                dishTable.SetNumTip(queueOrderToServe.Count);
                dishTable.ShowNumTip(true);
            }
            else
            {
                dishTable.ShowNumTip(false);
            }
        }
    }

    // 可供上菜目前没有存在上菜台的订单
    private DataRt_SnackOrder GetOrderCanServe()
    {
        // Returns the first ready dish not yet claimed by a waiter. Claimed dishes stay in the
        // list until pickup but are skipped here.
        foreach (var orderI in queueOrderToServe)
        {
            if (orderI.WaiterID == -1) return orderI;
        }

        return null;
    }
    // 通过餐位获取对于的桌活
    private Probe_Helper_Table GetTableBySeatIndex(int index_seat)
    {
        // Returns null for negative seat indices, such as the -1 from a failed lookup.
        if (index_seat >= 0)
        {
            return _scene.GetTableBySeatIndex(index_seat);
        }
        return null;
    }
    // 通过顾客id获取桌位下标
    private int GetSeatIndexByCustomerId (long customer_id)
    {
        // A linear scan of the occupied seats that returns the seat of the given customer, or -1
        // if they hold none.
        foreach (var pair in seatOccupiedData)
        {
            if (pair.Value == customer_id) return pair.Key;
        }
        
        return -1;
    }

    // 可以清理的订单
    private DataRt_SnackOrder GetOrderCanClean()
    {
        // Returns the first served order whose meal is done and which no waiter is already
        // cleaning.
        foreach (var orderI in orderListServed)
        {
            if (orderI.State == DataRt_SnackOrder.OrderState.done
                && orderI.WaiterID == -1) 
                return orderI;
        }

        return null;
    }

    public int GetDishLevel(string dishId)
    {
        // Returns 0 when the map data is not available.
        if (DataRt != null)
        {
            return DataRt.GetDishLevel(dishId);
        }

        return 0;
    }

    // 获取上菜台的第几个位置坐标
    public Vector3 GetDishTablePosToFlowTo()
    {
        // The landing slot follows the number of dishes waiting and is capped at index 2. For
        // example, 0 dishes lands at slot 0 and 5 dishes lands at slot 2.
        int index = queueOrderToServe.Count;
        if (index > 2) index = 2;
        return _scene.DishTable.GetDishPosByIndex(index);
    }
    public Vector3 GetOrderTablePosToFlowTo()
    {
        // Same rule for the order table: the cook-queue length is capped at 2.
        int index = queueOrderToCook.Count;
        if (index > 2) index = 2;
        return _scene.OrderTable.GetDishPosByIndex(index);
    }

    // ------------------------------------------
    // 挂在panal上的button调用的升级菜单升级方法
    public void OnDishUpgrade(int index)
    {
        // The index selects a dish from the map's dish list. Level 0 means locked, so the first
        // upgrade charges UnlockCost and later ones charge the level-up cost for the current
        // level.
        var dishID = DataRt.ProtoData.DishesList[index];
        var dishProto = DishesLib.GetProtoById(dishID);
        var curLevel = DataRt.DishLevel[dishID];


        if (curLevel == 0)
        {
            var needMoney = dishProto.UnlockCost;
            // CostMoney's result decides whether the upgrade happens, so a failed charge leaves
            // the dish unchanged.
            var enoughMoney = GameManager.M_DataRt.PlayerData.CostMoney(needMoney);
            if (enoughMoney)
            {
                DataRt.OnDishUpgrade(index);
            }
        }
        else
        {
            var needMoney = dishProto.GetLevelUpConsume(curLevel);
            var enoughMoney = GameManager.M_DataRt.PlayerData.CostMoney(needMoney);
            if (enoughMoney)
            {
                DataRt.OnDishUpgrade(index);
            }
        }
    }

    public void OnWaiterUpgrade()
    {
        // The cost is based on the level before the upgrade.
        var consume = DataRt.ProtoData.WaiterUpgradeConsume(DataRt.WaiterLevel);
        var enoughMoney = GameManager.M_DataRt.PlayerData.CostMoney(consume);
        if (enoughMoney)
        {
            DataRt.OnWaiterUpgrade();
            // 刷新速度设置
            var newSpeed = DataRt.WaiterSpeed;
            foreach (var waiterId in waiterList)
            {
                GameManager.M_Database.Lib_Waiters.GetWaiter(waiterId).SetSpeed(newSpeed);
            }
            // Waiters are added until the count matches the new unlocked number. Each name uses
            // the current count as its index, continuing the sequence from InitSnackBar.
            while (waiterList.Count < DataRt.WaiterNumUnlocked)
            {
                string waiterName = DataRt.GetWaiterNameByIndex(waiterList.Count);
                AddWaiter(waiterName);
            }
        }
    }
    public void OnChefUpgrade()
    {
        var consume = DataRt.ProtoData.ChefUpgradeConsume(DataRt.ChefLevel);
        var enoughMoney = GameManager.M_DataRt.PlayerData.CostMoney(consume);
        if (enoughMoney)
        {
            DataRt.OnChefUpgrade();
            // Chefs are added until the count matches the unlocked number. The new chef stands at
            // position Count minus 1, which is its own index, keeping chef and stove indices
            // aligned.
            while (chefList.Count < DataRt.ChefNumUnlocked)
            {
                string chefName = DataRt.GetChefNameByIndex(chefList.Count);
                var newChef = AddChef(chefName);
                GameManager.M_Database.Lib_Waiters.GetChef(newChef).SetPos(_scene.GetChefPos(chefList.Count - 1));
            }
        }
    }
    public void OnAdUpgrade()
    {
        // The ad level is charged and upgraded here. No scene objects change in this method.
        var consume = DataRt.ProtoData.AdUpgradeConsume(DataRt.AdLevel);
        var enoughMoney = GameManager.M_DataRt.PlayerData.CostMoney(consume);
        if (enoughMoney)
        {
            DataRt.OnAdUpgrade();
        }
    }


    public void OnUnlockTable()
    {
        // There is nothing to unlock once TableNumUnlocked reaches the length of the unlock list.
        if (DataRt.TableNumUnlocked < DataRt.ProtoData.TableUnlockList.Count)
        {
            var consume = DataRt.ProtoData.TableUnlockList[DataRt.TableNumUnlocked].Consume;
            // The balance is checked before charging, so the result of CostMoney is not needed
            // here.
            if (GameManager.M_DataRt.PlayerData.MoneyAmount >= consume)
            {
                GameManager.M_DataRt.PlayerData.CostMoney(consume);
                DataRt.OnTableUnlock();
                SetTableUnlockState(true);
                GameManager.M_UI.MainUI.RefreshAll();
            }
        }
    }

    public void OnAdUnlockTable()
    {
        // Same unlock as OnUnlockTable but with no money check or charge.
        if (DataRt.TableNumUnlocked < DataRt.ProtoData.TableUnlockList.Count)
        {
            DataRt.OnTableUnlock();
            SetTableUnlockState(true);
            GameManager.M_UI.MainUI.RefreshAll();
            
        }
    }

    // ------------------------------------------
    // 临时方法，直接添加服务员
    public long AddWaiter(string waiterName)
    {
        // Creates the waiter object under this bar at the origin. It gives the object a WayFinding
        // component at the current waiter speed and registers the data in Lib_Waiters.
        WaiterProto waiterProto = WaiterLib.GetProtoById(waiterName);
        DataRt_Waiter newWaiter = new DataRt_Waiter();
        var newGo = GameManager.M_Prefab.NewWaiter(waiterProto.Sprite);
        newGo.SetActive(true);
        newGo.transform.parent = transform;
        newGo.transform.position = Vector3.zero;
        newWaiter.Role = newGo.GetComponent<Probe_Helper_Role>();
        newWaiter.Role.Stand();
        newGo.AddComponent<WayFinding>().SetSpeed(DataRt.WaiterSpeed);
        
        GameManager.M_Database.Lib_Waiters.AddWaiter(newWaiter);
        // The id is read after registration in Lib_Waiters and stored for the per-frame task loop.
        waiterList.Add(newWaiter.ID);

        return newWaiter.ID;
    }
    // 临时方法，直接添加厨师
    public long AddChef(string chefName)
    {
        // Creates a chef object and its data. Unlike waiters, chefs get no WayFinding component,
        // and their position is set by the caller.
        var protoData = ChefLib.GetProtoById(chefName);
        var newData = new DataRt_Chef();
        var newGo = GameManager.M_Prefab.NewChef(protoData.Sprite);
        newGo.SetActive(true);
        newGo.transform.parent = transform;
        newData.Role = newGo.GetComponent<Probe_Helper_Role>();
        
        GameManager.M_Database.Lib_Waiters.AddChef(newData);
        chefList.Add(newData.ID);

        return newData.ID;
    }

     public void TestSeatToward()
     {
         // Logs the serving direction of seat indices 0 to 9.
         for (int i = 0; i < 10; i++)
         {
             Debug.Log($"座位{i}的服务朝向：{_scene.GetSeatFaceDirection(i).ToString()}");
         }
     }

    // ------------------------------------------
    // settle 测试
    // ------------------------------------------
    private int GetInitCustomerNum()
    {
        // Half of the unlocked seats, rounded down by integer division. For example, 7 seats gives
        // 3.
        return SeatNumUnlocked / 2;
    }
    public void initCustomers()
    {
        int _initCustomerNum = GetInitCustomerNum();
        _initCustomerNum = 4;
        for (int i = 0; i < _initCustomerNum; i++)
        {
            var newCustomer = customerProductor.CreateCustomerRandomly();
            // Customer i gets the state i steps after sittingIn in the enum's order. The switch
            // then places each one straight into that stage of the cycle.
            newCustomer.State = DataRt_Customer.CustomerState.sittingIn + i;
            var seatI = GetEmptySeat();
            // 策划：sitting 方法，坐下（不需要队伍处理）
            switch (newCustomer.State)
            {
                case DataRt_Customer.CustomerState.sittingIn:
                    // When no seat is free, a seated-stage customer is skipped with no further
                    // setup.
                    if (seatI < 0) continue;
                    // This customer starts at the queue start and walks to the seat. Its order is
                    // created on arrival, just like a customer seated from the queue.
                    newCustomer.Role.transform.position = _scene.QueStartPos;
                    seatOccupiedData[seatI] = newCustomer.ID;
                    newCustomer.OnGotoSeat(seatI);
                    // 设置为sitting状态
                    GameManager.M_Move.AddWayFindingOutQueue(_scene, newCustomer.Role, _scene.QueStartPos,
                    _scene.GetSeat(seatI).transform.position, () =>
                    {
                        newCustomer.OnArriveSeat();
                        // 建立front Order
                        DataRt_SnackOrder newOrder = orderProductor.ProductOrder(newCustomer);
                        newCustomer.OnMakeOrder(newOrder);
                        queueOrderToReceive.Add(newOrder);
                    }, true);
                    break;
                case DataRt_Customer.CustomerState.waitingToOrder:
                    if (seatI < 0) continue;
                    // 加入
                    seatOccupiedData[seatI] = newCustomer.ID;
                    // The customer is put directly in the seat with an order already waiting to be
                    // taken.
                    newCustomer.Role.transform.position = _scene.GetSeat(seatI).transform.position;
                    newCustomer.Role.SitDown();
                    newCustomer.SetSeatNumber(seatI);
                    // 建立front Order
                    DataRt_SnackOrder newOrder1 = orderProductor.ProductOrder(newCustomer);
                    newCustomer.OnMakeOrder(newOrder1);
                    queueOrderToReceive.Add(newOrder1);
                    break;
                case DataRt_Customer.CustomerState.waitingForFood:
                    if (seatI < 0) continue;
                    // 绑定座位，设置到桌子
                    seatOccupiedData[seatI] = newCustomer.ID;
                    newCustomer.Role.transform.position = _scene.GetSeat(seatI).transform.position;
                    newCustomer.Role.SitDown();
                    newCustomer.SetSeatNumber(seatI);
                    // 构造订单
                    DataRt_SnackOrder order = orderProductor.ProductOrder(newCustomer);
                    newCustomer.SetOrder(order);
                    // order状态设置成任意完成状态
                    order.State = UnityEngine.Random.Range(0, 2) == 1 ? DataRt_SnackOrder.OrderState.waitingCook : DataRt_SnackOrder.OrderState.waitingServe;
                    // The starting order state is picked 50/50, because Range(0, 2) returns 0 or
                    // 1. The order then goes into the cook queue or the dish table, and that
                    // table's display is refreshed.
                    switch (order.State)
                    {
                        case DataRt_SnackOrder.OrderState.waitingCook:
                            queueOrderToCook.Enqueue(order);
                            SetOrderTable();
                            break;
                        case DataRt_SnackOrder.OrderState.waitingServe:
                            queueOrderToServe.Add(order);
                            SetDishTable();
                            break;
                    }
                    break;
                case DataRt_Customer.CustomerState.havingMeal:
                    if (seatI < 0) continue;
                    // 绑定座位，设置到桌子
                    seatOccupiedData[seatI] = newCustomer.ID;
                    newCustomer.Role.transform.position = _scene.GetSeat(seatI).transform.position;
                    newCustomer.Role.Eat();
                    newCustomer.SetSeatNumber(seatI);
                    // 构造订单
                    DataRt_SnackOrder order_served = orderProductor.ProductOrder(newCustomer);
                    newCustomer.SetOrder(order_served);
                    orderListServed.Add(order_served);
                    // Placed as an already served dish at the customer's seat. UpdateCustomer then
                    // handles the end of the meal as for any other customer.
                    order_served.OnServed();
                    var currServeSeat = GetSeatIndexByCustomerId(order_served.CustomerID);
                    order_served.SetPos(_scene.GetDishPosBySeatIndex(currServeSeat));
                    order_served.SetSortingOrder(_scene.GetDishSortingOrderBySeatIndex(currServeSeat));
                    break;
                case DataRt_Customer.CustomerState.done:
                    // 走到门口一个地方，然后离开
                    newCustomer.Role.transform.position = _scene.GetWayPointPosition(7);
                    newCustomer.Role.Walk();
                    GameManager.M_Move.AddWayFinding(_scene, newCustomer.Role,  _scene.LeavePos, () =>
                    {
                        GameManager.M_Database.Lib_Customers.DelCustomer(newCustomer.ID);
                        customerProductor.DestroyCustomer(newCustomer);
                    },false);
                    break;
            }
        }
    }
}
