/*
 * Declares Weak, whose intRule, xdIntRule and weak lists each follow the same pattern: a
 * no-argument getter, a whole-array setter, a single-string setter and a set-at-position overload.
 * All the setters return Weak for chaining, condition has a getter and a setter, and selection
 * returns an XDLocalSelection.
 */
using System;

namespace VelteLix
{
    public interface Weak : SelectionEntity, StudyContainer
    {
        Weak intRule(String[] irlist);

        Weak intRule(int pos, String irule);

        String[] intRule();

        Weak intRule(String irule);

        Weak xdIntRule(String[] irlist);

        Weak xdIntRule(int pos, String irule);

        String[] xdIntRule();

        Weak xdIntRule(String irule);

        String[] weak();

        Weak weak(String[] wlist);

        Weak weak(String wname);

        Weak weak(int pos, String wexpr);

        String condition();

        Weak condition(String condition);

        XDLocalSelection selection();
    }
}
