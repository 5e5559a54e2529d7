/*
 * Compares two lists of group assignments element by element.
 */
using System;
using System.Collections.Generic;

namespace UpgradeHelper2012.OldClasses
{
    public static class SecurityParamHelper
    {
        public static bool Equals(List<SecurityGroupAssignments> list1, List<SecurityGroupAssignments> list2)
        {
            // Two null lists are equal; one null list and one non-null list are different.
            if (list1 == null && list2 == null)
            {
                return true;
            }

            if (list1 == null && list2 != null)
            {
                return false;
            }

            if (list1 != null && list2 == null)
            {
                return false;
            }

            if(list1.Count != list2.Count)
            {
                return false;
            }

            // Position matters: items are matched by index using SecurityGroupAssignments.Equals,
            // so the same assignments in another order make the lists unequal.
            for(int i = 0; i < list1.Count; i++)
            {
                if (!list1[i].Equals(list2[i]))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
