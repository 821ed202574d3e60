/*
 * Describes one story step for protobuf-net. It holds an id, the actor index whoOrder, a type/what
 * pair that StoryFile dispatches on, four link ids, a start delay and an editor position. It also
 * holds generic slots of vectors, ints, bools, floats and strings whose meaning depends on the
 * action. Each optional member carries a DefaultValue attribute equal to its field initializer. A
 * value equal to its default is left out of the bytes and comes back from the initializer when
 * read. Link ids default to -1, which StoryFile's lookup treats as no step, so an unset link reads
 * as absent.
 */
using System.ComponentModel;

namespace Story
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Todo")]
    public class Todo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Editor position of the step's rectangle; LoadInfo builds a 210 by 180 Rect at this
        /// point.
        /// </summary>
        private float _x = default(float);
        private float _y = default(float);

        /// <summary>
        /// String slots start empty, matching DefaultValue(""), so unused ones are not written.
        /// </summary>
        private string _sv1 = string.Empty;
        private string _sv2 = string.Empty;
        private string _sv3 = string.Empty;

        private int _todoId;
        /// <summary>
        /// Index into the story's actor list; 0 is the camera entry added by StoryFile's
        /// constructor.
        /// </summary>
        private int _whoOrder = default(int);
        /// <summary>
        /// type picks the handler group and what picks the action within it; both are compared
        /// against StoryFile's enums.
        /// </summary>
        private int _type = default(int);
        private int _what = default(int);
        /// <summary>
        /// Link initializers must stay -1 to match the DefaultValue on their properties.
        /// protobuf-net omits a -1 when writing and relies on this initializer to restore it, so
        /// changing one side alone turns unset links into real ids such as 0, the root.
        /// </summary>
        private int _prev = (int)-1;
        private int _next = (int)-1;
        private int _left = (int)-1;
        private int _right = (int)-1;

        /// <summary>
        /// Wait before the step's action runs, applied after any delay passed in by the step that
        /// started it.
        /// </summary>
        private float _delay = default(float);

        /// <summary>
        /// First vector slot, read by the handlers shown as a target position, Euler angles, scale
        /// or tween target.
        /// </summary>
        private float _x1 = default(float);
        private float _y1 = default(float);
        private float _z1 = default(float);

        private float _x2 = default(float);
        private float _y2 = default(float);
        private float _z2 = default(float);

        private float _x3 = default(float);
        private float _y3 = default(float);
        private float _z3 = default(float);

        /// <summary>
        /// Generic int slot; play_gameobject_say reads iv1 as the message id.
        /// </summary>
        private int _iv1 = default(int);
        private int _iv2 = default(int);
        private int _iv3 = default(int);

        /// <summary>
        /// Flags choosing which parts a handler applies: position, rotation and scale for bv1, bv2
        /// and bv3 in transform steps, or an animation at the start and at the end of a move.
        /// </summary>
        private bool _bv1 = default(bool);
        private bool _bv2 = default(bool);
        private bool _bv3 = default(bool);

        /// <summary>
        /// In tween steps fv1 is both the tween duration and the delay before next.
        /// </summary>
        private float _fv1 = default(float);
        private float _fv2 = default(float);
        private float _fv3 = default(float);

        /// <summary>
        /// Holder for unknown fields that protobuf-net keeps when reading, created on demand by
        /// GetExtensionObject.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Tag numbers, not names or declaration order, identify fields in stored bytes, so
        /// renumbering a member makes saved stories read into the wrong member.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float x
        {
            get { return _x; }
            set { _x = value; }
        }

        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float y
        {
            get { return _y; }
            set { _y = value; }
        }
        /// <summary>
        /// Key of StoryFile's step map; required, so it is written even when 0, as for the root.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"todoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int todoId
        {
            get { return _todoId; }
            set { _todoId = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"whoOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int whoOrder
        {
            get { return _whoOrder; }
            set { _whoOrder = value; }
        }
        /// <summary>
        /// Compared with StoryTodoType in play_todo; an unmatched value plays nothing.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Compared with the sub-enum chosen by type, for example StoryGameObjectType for
        /// GameObject steps.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"what", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int what
        {
            get { return _what; }
            set { _what = value; }
        }
        /// <summary>
        /// TwosComplement writes ints as plain varints: 3 takes one byte, while -1 would take ten.
        /// That cost does not arise for unset links, because their default is not written.
        /// </summary>
        [global::System.ComponentModel.DefaultValue((int)-1)]
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"prev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int prev
        {
            get { return _prev; }
            set { _prev = value; }
        }
        /// <summary>
        /// Step that follows this one; several handlers wait for a completion callback before
        /// starting it.
        /// </summary>
        [global::System.ComponentModel.DefaultValue((int)-1)]
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = @"next", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int next
        {
            get { return _next; }
            set { _next = value; }
        }
        /// <summary>
        /// Back link to the step whose right this is, set by add_todo_right; the playback methods
        /// follow only right and next, never left or prev.
        /// </summary>
        [global::System.ComponentModel.DefaultValue((int)-1)]
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = @"left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left
        {
            get { return _left; }
            set { _left = value; }
        }
        /// <summary>
        /// Step started together with this one's action; handlers start it without waiting.
        /// </summary>
        [global::System.ComponentModel.DefaultValue((int)-1)]
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name = @"right", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int right
        {
            get { return _right; }
            set { _right = value; }
        }



        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"delay", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float delay
        {
            get { return _delay; }
            set { _delay = value; }
        }



        /// <summary>
        /// FixedSize writes each float as a 4-byte protobuf fixed32 value; a 0 is omitted through
        /// its default.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"x1", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float x1
        {
            get { return _x1; }
            set { _x1 = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"y1", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float y1
        {
            get { return _y1; }
            set { _y1 = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"z1", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float z1
        {
            get { return _z1; }
            set { _z1 = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"x2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float x2
        {
            get { return _x2; }
            set { _x2 = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"y2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float y2
        {
            get { return _y2; }
            set { _y2 = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"z2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float z2
        {
            get { return _z2; }
            set { _z2 = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"x3", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float x3
        {
            get { return _x3; }
            set { _x3 = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"y3", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float y3
        {
            get { return _y3; }
            set { _y3 = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"z3", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float z3
        {
            get { return _z3; }
            set { _z3 = value; }
        }




        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name = @"iv1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iv1
        {
            get { return _iv1; }
            set { _iv1 = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name = @"iv2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iv2
        {
            get { return _iv2; }
            set { _iv2 = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name = @"iv3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iv3
        {
            get { return _iv3; }
            set { _iv3 = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(61, IsRequired = false, Name = @"bv1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bv1
        {
            get { return _bv1; }
            set { _bv1 = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(62, IsRequired = false, Name = @"bv2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bv2
        {
            get { return _bv2; }
            set { _bv2 = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(63, IsRequired = false, Name = @"bv3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bv3
        {
            get { return _bv3; }
            set { _bv3 = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(71, IsRequired = false, Name = @"fv1", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float fv1
        {
            get { return _fv1; }
            set { _fv1 = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(72, IsRequired = false, Name = @"fv2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float fv2
        {
            get { return _fv2; }
            set { _fv2 = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(float))]
        [global::ProtoBuf.ProtoMember(73, IsRequired = false, Name = @"fv3", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float fv3
        {
            get { return _fv3; }
            set { _fv3 = value; }
        }
        /// <summary>
        /// Animation names: sv1 is played by animation steps and at the start of a move, sv2 after
        /// a move ends.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(81, IsRequired = false, Name = @"sv1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sv1
        {
            get { return _sv1; }
            set { _sv1 = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(82, IsRequired = false, Name = @"sv2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sv2
        {
            get { return _sv2; }
            set { _sv2 = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(83, IsRequired = false, Name = @"sv3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sv3
        {
            get { return _sv3; }
            set { _sv3 = value; }
        }

        /// <summary>
        /// Returns the stored extension holder, creating it first when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
