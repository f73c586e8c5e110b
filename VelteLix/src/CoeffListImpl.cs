/*
 * Creates coefficient nodes through APIEngine.RunMethod. The two overloads differ only in the code
 * placed before the field value: 1 for a string array and 0 for a single string. For example,
 * create("c1", "u") sends {0, "c1", 0, "u"}.
 */
using System;

namespace VelteLix {
  public class CoeffListImpl : ModelEntityListImpl<Coeff>, CoeffList {
    
    internal CoeffListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {
    }

    public Coeff create(String tag, String[] fields) {
        CoeffListImpl _this = this;
        return (Coeff)VelteLix.Engine.APIEngine.RunMethod(_this, "create", new object[]{0, tag, 1, fields});
    }

    public Coeff create(String tag, String field) {
        CoeffListImpl _this = this;
        return (Coeff)VelteLix.Engine.APIEngine.RunMethod(_this, "create", new object[]{0, tag, 0, field});
    }

  }
  

}
