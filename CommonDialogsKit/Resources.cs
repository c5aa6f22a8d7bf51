/*
 * Declares an empty public class with no members.
 */
namespace TELTATRO.CommonDialogsKit
{
  public class Resources
  {
  }
}
