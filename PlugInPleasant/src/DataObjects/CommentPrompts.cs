/*
 * Holds six yes/no switches, one per kind of action on entries or folders, saying whether that
 * action requires the user to enter a comment.
 */
namespace PlugInPleasant.DataObjects
{
  /// <summary>
  /// Bemerkung erfoderlich.
  /// </summary>
  public class CommentPrompts
  {
    public bool AskForCommentOnViewPassword { get; set; }

    public bool AskForCommentOnViewOffline { get; set; }

    public bool AskForCommentOnModifyEntries { get; set; }

    public bool AskForCommentOnMoveEntries { get; set; }

    public bool AskForCommentOnMoveFolders { get; set; }

    public bool AskForCommentOnModifyFolders { get; set; }
  }
}
