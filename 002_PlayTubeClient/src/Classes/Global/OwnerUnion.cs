using System.Collections.Generic;

namespace PlayTubeClient.Classes.Global
{
    /// <summary>
    /// A video's "owner": the channel record, or an empty array when the server has none. At most
    /// one field is set after reading.
    /// </summary>
    public struct OwnerUnion
    {
        public List<object> AnythingArray;
        public UserDataObject OwnerClass;

        public static implicit operator OwnerUnion(List<object> anythingArray) => new OwnerUnion { AnythingArray = anythingArray };
        public static implicit operator OwnerUnion(UserDataObject ownerClass) => new OwnerUnion { OwnerClass = ownerClass };
    }
}
