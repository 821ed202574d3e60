using ProtoBuf;
using System;
using System.Collections.Generic;


namespace Story {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"StoryInfo")]
    public class StoryInfo : global::ProtoBuf.IExtensible {
        private string _name;
        private float _x;
        private float _y;
        /// <summary>
        /// Getter-only lists: protobuf-net adds decoded items to these existing instances, so the
        /// lists are never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Who> _whoList = new global::System.Collections.Generic.List<Who>();
        private readonly global::System.Collections.Generic.List<Todo> _todoList = new global::System.Collections.Generic.List<Todo>();
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Name, x and y are required, so they are always written even when empty or 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name = @"whoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Who> whoList {
            get { return _whoList; }
        }

        [global::ProtoBuf.ProtoMember(3, Name = @"todoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Todo> todoList {
            get { return _todoList; }
        }

        /// <summary>
        /// FixedSize stores x and y as 4-byte floats.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float x {
            get { return _x; }
            set { _x = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float y {
            get { return _y; }
            set { _y = value; }
        }
        /// <summary>
        /// Hands protobuf-net the holder for fields it does not recognise, creating it only when
        /// asked.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
