using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class StoryFile {
    // root
    public Story.Todo root;

    // storyname
    public string name = String.Empty;
    /// <summary>
    /// Story offset; add_todo_root places the root at (-x, -y), so with these defaults the root's
    /// rectangle starts at (45000, 45000).
    /// </summary>
    public float x = (-45000);
    public float y = (-45000);

    public List<Story.Who> whoList = new List<Story.Who>();
    /// <summary>
    /// Step id to step; the root sits under id 0.
    /// </summary>
    public Dictionary<int, Story.Todo> mapTodoList = new Dictionary<int, Story.Todo>();
    public Dictionary<int, Rect> mapTodoRect = new Dictionary<int, Rect>();
    /// <summary>
    /// Actor name to resolved scene object, cleared at the start of each Play.
    /// </summary>
    Dictionary<string, GameObject> mapGameobject = new Dictionary<string, GameObject>();

    /// <summary>
    /// Actor 0 is the main camera entry with create false, so Play never spawns it and
    /// get_todo_gameobject maps whoOrder 0 to Camera.main.
    /// </summary>
    public StoryFile() {
        Story.Who who = new Story.Who();
        who.name = "MainCamera";
        who.prefab = String.Empty;
        who.create = false;
        whoList.Add(who);

        this.add_todo_root();
    }

    public byte[] ToByteArray() {
        Story.StoryInfo dataInfo = new Story.StoryInfo();
        dataInfo.name = name;
        dataInfo.x = x;
        dataInfo.y = y;
        dataInfo.whoList.AddRange(whoList);

        foreach (Story.Todo todo in mapTodoList.Values) {
            dataInfo.todoList.Add(todo);
        }



        MemoryStream ms = new MemoryStream();
        ProtoBuf.Serializer.Serialize(ms, dataInfo);

        Debug.Log("[ToByteArray] root x:" + root.x + " root-y:" + root.y + "    " + UnityEngine.Random.Range(0.001f, 100.0f));

        return ms.ToArray();
    }

    /// <summary>
    /// Replaces the whole story with the decoded bytes and refills whoTree with actor names in list
    /// order, so an entry's index there equals its whoOrder.
    /// </summary>
    public void LoadInfo(byte [] bytes, List<string> whoTree) {

        MemoryStream ms = new MemoryStream(bytes);
        Story.StoryInfo dataInfo = ProtoBuf.Serializer.Deserialize<Story.StoryInfo>(ms);

        this.name = dataInfo.name;
        this.x = dataInfo.x;
        this.y = dataInfo.y;

        this.whoList.Clear();
        this.whoList.AddRange(dataInfo.whoList);

        mapTodoList.Clear();
        mapTodoRect.Clear();
        foreach (Story.Todo todo in dataInfo.todoList) {
            mapTodoList.Add(todo.todoId, todo);
            mapTodoRect.Add(todo.todoId, new Rect(todo.x, todo.y, 210, 180));
        }
        // A story without a step of id 0 throws KeyNotFoundException here.
        root = mapTodoList[0];

        Debug.Log("[LoadInfo] root x:" + root.x + " root-y:" + root.y + "    " + UnityEngine.Random.Range(0.001f, 100.0f));


        whoTree.Clear();
        foreach (Story.Who who in this.whoList) {
            whoTree.Add(who.name);
        }

    }


    /// <summary>
    /// New ids are current counts: with actors 0 to 2 present the next actor gets 3, its list
    /// index, which get_who_by_id relies on.
    /// </summary>
    public int GenActorID() {
        return this.whoList.Count;
    }
    /// <summary>
    /// Likewise, with steps 0 to 2 stored the next step gets id 3.
    /// </summary>
    public int GenTodoID() {
        return this.mapTodoList.Count;
    }

    /// <summary>
    /// Creates step 0 and stores it with the indexer, so calling this again replaces the existing
    /// root and its rectangle.
    /// </summary>
    public void add_todo_root() {
        this.root = new Story.Todo();
        this.root.todoId = 0;
        this.root.whoOrder = 0;
        this.root.type = 3;
        this.root.what = 0;
        this.root.x = -x;
        this.root.y = -y;

        this.mapTodoList[this.root.todoId] = root;
        this.mapTodoRect[this.root.todoId] = new Rect(root.x, root.y, 210, 180);
    }

    /// <summary>
    /// Adds a step running alongside self_id, linked both ways through left and right, and returns
    /// -1 if self_id is unknown. Any earlier right link of self_id is overwritten. The new
    /// rectangle sits under the parent's with a gap of 10: a root at (45000, 45000) gives (45000,
    /// 45190).
    /// </summary>
    public int add_todo_right(int self_id, Rect rc, int who, int type, int what) {

        if (this.mapTodoList.ContainsKey(self_id) == false) {
            return -1;
        }

        Story.Todo self_todo = this.mapTodoList[self_id];
        Rect self_rect = this.mapTodoRect[self_id];

        int todoId = GenTodoID();

        Story.Todo todo = new Story.Todo();
        todo.todoId = todoId;
        todo.whoOrder = who;
        todo.type = type;
        todo.what = what;
        todo.left = self_id;

        self_todo.right = todoId;

        this.mapTodoList[todoId] = todo;
        this.mapTodoRect[todoId] = new Rect(self_rect.x, self_rect.y + self_rect.height + 10, self_rect.width, self_rect.height);

        return todoId;
    }

    /// <summary>
    /// Same as add_todo_right, but links through prev and next and places the rectangle 15 to the
    /// right: a root at (45000, 45000) gives (45225, 45000).
    /// </summary>
    public int add_todo_next(int self_id, Rect rc, int who, int type, int what) {

        if (this.mapTodoList.ContainsKey(self_id) == false) {
            return -1;
        }

        Story.Todo self_todo = this.mapTodoList[self_id];
        Rect self_rect = this.mapTodoRect[self_id];

        int todoId = GenTodoID();

        Story.Todo todo = new Story.Todo();
        todo.todoId = todoId;
        todo.whoOrder = who;
        todo.type = type;
        todo.what = what;
        todo.prev = self_id;

        self_todo.next = todoId;

        this.mapTodoList[todoId] = todo;
        this.mapTodoRect[todoId] = new Rect(self_rect.x + self_rect.width + 15, self_rect.y, self_rect.width, self_rect.height);

        return todoId;
    }

    /// <summary>
    /// For each actor with create set that GameObject.Find cannot find, loads Player/ plus the
    /// prefab name and renames the instance to the actor name, so later lookups resolve it. It then
    /// starts the root with no extra delay.
    /// </summary>
    public void Play() {

        mapGameobject.Clear();

        foreach (Story.Who who in whoList) {
            if (who.create == false) {
                continue;
            }

            GameObject player = GameObject.Find(who.name);
            if (player == null) {

                // The substitution is written into the Who entry itself, so a ToByteArray call
                // after Play stores the hero model name in place of MainPlayer.
                if (who.prefab == "MainPlayer") {
                    who.prefab = Session.Self.HeroModelName;
                }
                GameObject sceneObj = SingletonGeneric<LoaderManager>.Instance.LoadAsset<GameObject>("Player/" + who.prefab, null, CacheType.Scene);
                player = UnityEngine.Object.Instantiate(sceneObj) as GameObject;
                player.name = who.name;
            }
        }

        this.play_todo(this.root.todoId, 0f);
    }


    /// <summary>
    /// Returns null for unknown ids, including the -1 that marks an absent link.
    /// </summary>
    Story.Todo get_todo_by_id(int todoId) {
        if (!mapTodoList.ContainsKey(todoId)) {
            return null;
        }
        Story.Todo todo = mapTodoList[todoId];
        return todo;
    }

    /// <summary>
    /// Indexes whoList by position; a whoOrder outside the list throws ArgumentOutOfRangeException.
    /// </summary>
    Story.Who get_who_by_id(int todoId) {
        return this.whoList[todoId];
    }

    /// <summary>
    /// Resolves a step's actor once per Play run and caches the result under the actor name;
    /// whoOrder 0 always means Camera.main.
    /// </summary>
    UnityEngine.GameObject get_todo_gameobject(Story.Todo todo) {
        GameObject go = null;

        Story.Who who = this.get_who_by_id(todo.whoOrder);

        if (mapGameobject.ContainsKey(who.name)) {
            return mapGameobject[who.name];
        }

        if (todo.whoOrder == 0) {
            go = Camera.main.gameObject;
        } else {
            go = GameObject.Find(who.name);
        }

        mapGameobject[who.name] = go;

        return go;
    }

    void play_todo(int todoId, float delay = (float)0) {

        Story.Todo todo = this.get_todo_by_id(todoId);
        if (todo == null) {
            return;
        }

        DelayHelper.DelayDo(delay, delegate () {
            this.play_todo(todo);
        });
    }

    void play_todo(Story.Todo todo) {

        DelayHelper.DelayDo(todo.delay, delegate () {
            // A type matching no case plays nothing, and that step's right and next branches are
            // never started.
            switch (todo.type) {
                case (int)StoryTodoType.GameObject:
                    this.play_todo_gameobject(todo);
                    break;

                case (int)StoryTodoType.NavMesh:
                    this.play_todo_navmesh(todo);
                    break;

                case (int)StoryTodoType.Animation:
                    this.play_todo_animation(todo);
                    break;

                case (int)StoryTodoType.Tween:
                    this.play_todo_tween(todo);
                    break;
            }
        });
    }

    void play_todo_gameobject(Story.Todo todo) {
        switch (todo.what) {
            case (int)StoryGameObjectType.ChangeTransform:
                this.play_gameobject_transform(todo);
                break;
            case (int)StoryGameObjectType.LookAt:
                this.play_gameobject_lookat(todo);
                break;
            case (int)StoryGameObjectType.ChangeVisible:
                this.play_gameobject_visible(todo);
                break;
            case (int)StoryGameObjectType.Say:
                this.play_gameobject_say(todo);
                break;
            default:
                break;
        }
    }

    void play_todo_navmesh(Story.Todo todo) {
        switch (todo.what) {
            case (int)StoryNaveMeshType.Move:
                this.play_navmesh_move(todo);
                break;
            case (int)StoryNaveMeshType.Flow:
                this.play_navmesh_flow(todo);
                break;
            case (int)StoryNaveMeshType.Attr:
                this.play_navmesh_attr(todo);
                break;
            case (int)StoryNaveMeshType.Effect:
                this.play_animation_effect(todo);
                break;
            default:
                break;
        }
    }

    void play_todo_animation(Story.Todo todo) {
        switch (todo.what) {
            case (int)StoryAnimationType.Play:
                this.play_animation_play(todo);
                break;
            case (int)StoryAnimationType.Attr:
                this.play_animation_attr(todo);
                break;
            default:
                break;
        }
    }


    void play_todo_tween(Story.Todo todo) {
        switch (todo.what) {
            case (int)StoryTweenType.TransformTo:
                this.play_tween_transform_to(todo);
                break;
            case (int)StoryTweenType.TransformBy:
                this.play_tween_transform_by(todo);
                break;
            case (int)StoryTweenType.Shake:
                this.play_tween_shake(todo);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The same x1, y1, z1 triple serves as position, Euler angles in degrees or scale, depending
    /// on which of bv1 to bv3 is set; with several set, each gets the same values. Both links start
    /// at once.
    /// </summary>
    void play_gameobject_transform(Story.Todo todo) {
        GameObject go = this.get_todo_gameobject(todo);

        if (todo.bv1) {
            go.transform.position = new Vector3(todo.x1, todo.y1, todo.z1);
        }
        if (todo.bv2) {
            go.transform.rotation = Quaternion.Euler(todo.x1, todo.y1, todo.z1);
        }
        if (todo.bv3) {
            go.transform.localScale = new Vector3(todo.x1, todo.y1, todo.z1);
        }

        this.play_todo(todo.right);
        this.play_todo(todo.next);
    }

    void play_gameobject_lookat(Story.Todo todo) {
        GameObject go = this.get_todo_gameobject(todo);

        go.transform.LookAt(new Vector3(todo.x1, todo.y1, todo.z1));

        this.play_todo(todo.right);
        this.play_todo(todo.next);
    }

    void play_gameobject_visible(Story.Todo todo) {
        GameObject go = this.get_todo_gameobject(todo);

        go.SetActive(todo.bv1);

        this.play_todo(todo.right);
        this.play_todo(todo.next);
    }

    /// <summary>
    /// right starts immediately; next waits until ShowMessage invokes its callback for message iv1.
    /// </summary>
    void play_gameobject_say(Story.Todo todo) {
        int id = todo.iv1;
        this.play_todo(todo.right);

        UI_PlotTalking.ShowMessage(id, 1, false, delegate () {
            this.play_todo(todo.next);
        });
    }

    /// <summary>
    /// Starts the move, an animation sv1 while moving if bv1 is set, and the right branch at once.
    /// next runs from MoveTo's callback, after animation sv2 if bv2 is set. The step is handed to
    /// that callback and comes back as _todo.
    /// </summary>
    void play_navmesh_move(Story.Todo todo) {

        GameObject go = this.get_todo_gameobject(todo);
        Vector3 pos = new Vector3(todo.x1, todo.y1, todo.z1);

        NavMeshHelper.MoveTo(go, pos, delegate (Story.Todo _todo) {
            Debug.Log("play_navmesh_move-over");

            if (_todo.bv2) {
                Animator animator = go.GetComponent<Animator>();
                AnimatorHelper.Play(animator, _todo.sv2, true, delegate () {
                    this.play_todo(_todo.next);
                });
            } else {
                this.play_todo(_todo.next);
            }
        }, todo);


        if (todo.bv1) {
            Animator animator = go.GetComponent<Animator>();
            AnimatorHelper.Play(animator, todo.sv1);
        }

        this.play_todo(todo.right);
    }

    void play_navmesh_flow(Story.Todo todo) {
    }

    void play_navmesh_attr(Story.Todo todo) {
    }

    void play_animation_effect(Story.Todo todo) {

    }

    /// <summary>
    /// next waits for AnimatorHelper's callback on clip sv1; right starts at once.
    /// </summary>
    void play_animation_play(Story.Todo todo) {

        GameObject go = this.get_todo_gameobject(todo);
        Animator animator = go.GetComponent<Animator>();

        AnimatorHelper.Play(animator, todo.sv1, true, delegate () {
            this.play_todo(todo.next);
        });

        this.play_todo(todo.right);
    }

    void play_animation_attr(Story.Todo todo) {

    }

    /// <summary>
    /// fv1 is both the duration given to TweenHelper and the delay before next, so next begins once
    /// the tween time has passed. x1, y1, z1 is the shared target, as in play_gameobject_transform.
    /// </summary>
    void play_tween_transform_to(Story.Todo todo) {
        GameObject go = this.get_todo_gameobject(todo);

        if (todo.bv1) {
            Vector3 v = new Vector3(todo.x1, todo.y1, todo.z1);
            TweenHelper.MoveTo(go, v, todo.fv1);
        }
        if (todo.bv2) {
            Vector3 v = new Vector3(todo.x1, todo.y1, todo.z1);
            TweenHelper.RotateTo(go, v, todo.fv1);
        }
        if (todo.bv3) {
            Vector3 v = new Vector3(todo.x1, todo.y1, todo.z1);
            TweenHelper.ScaleTo(go, v, todo.fv1);
        }

        this.play_todo(todo.right);
        this.play_todo(todo.next, todo.fv1);
    }

    void play_tween_transform_by(Story.Todo todo) {

    }

    void play_tween_shake(Story.Todo todo) {

    }
}
