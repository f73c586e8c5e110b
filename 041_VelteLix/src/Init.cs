namespace VelteLix
{
    /// <summary>
    /// Initial value expressions over a selection.
    /// </summary>
    public interface Init : ExpressionEntity, SelectionEntity, SelectionContainer, StudyContainer, ExpressionBase, ModelEntity, PrimitiveModelEntity
    {
        XDLocalSelection selection();

    };
};
