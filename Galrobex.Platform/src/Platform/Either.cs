/*
 * Holds exactly one of two values, a left or a right, and neither may be null. Instances come only
 * from the static factories or the implicit conversions. Callers branch with IsLeft, or read
 * LeftResult or RightResult, which throw if the wrong side is asked for. The generic factory
 * overloads build a value whose right side is itself an Either.
 */
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform;

public class Either<TLeft, TRight> : IEither<TLeft, TRight>
{
    protected Either(TLeft leftResult)
    {
        // Rejecting null here means whichever side is set is always non-null, which the
        // NotNullWhen annotations on IsLeft rely on.
        ArgumentNullException.ThrowIfNull(leftResult);
        this.leftResult = leftResult;
        this.left = true;
    }

    protected Either(TRight rightResult)
    {
        ArgumentNullException.ThrowIfNull(rightResult);
        this.rightResult = rightResult;
        this.left = false;
    }

    public TLeft LeftResult
    {
        get
        {
            if (!left)
            {
                throw new InvalidOperationException("Result is a right, no left value.");
            }
            return leftResult;
        }
    }

    public TRight RightResult
    {
        get
        {
            if (left)
            {
                throw new InvalidOperationException("Result is a left, no right value.");
            }
            return rightResult;
        }
    }

    public static Either<TLeft, TRight> FromLeft(TLeft leftResult) => new(leftResult);
    
    public static Either<TLeft, TRight> FromRight(TRight rightResult) => new(rightResult);
    
    public static implicit operator Either<TLeft, TRight>(TLeft left) => Either<TLeft, TRight>.FromLeft(left);
    
    public static implicit operator Either<TLeft, TRight>(TRight right) => Either<TLeft, TRight>.FromRight(right);
    
    public static Either<TLeft, Either<TLeftNested, TRightNested>> FromLeft<TLeftNested, TRightNested>(TLeftNested left)
    {
        return new Either<TLeft, Either<TLeftNested, TRightNested>>(Either<TLeftNested, TRightNested>.FromLeft(left));
    }
    
    public static Either<TLeft, Either<TLeftNested, TRightNested>> FromRight<TLeftNested, TRightNested>(TRightNested right)
    {
        return new Either<TLeft, Either<TLeftNested, TRightNested>>(Either<TLeftNested, TRightNested>.FromRight(right));
    }

    /// <summary>
    /// Fills both out parameters: the held side gets its value and the other side gets default, so
    /// the return value tells which one is valid.
    /// </summary>
    public bool IsLeft(
        [NotNullWhen(returnValue: true)] out TLeft leftResult,
        [NotNullWhen(returnValue: false)] out TRight rightResult)
    {
        if (left)
        {
            leftResult = this.leftResult;
            rightResult = default;
        }
        else
        {
            rightResult = this.rightResult;
            leftResult = default;
        }
        return left;
    }

    private readonly TLeft leftResult;
    private readonly TRight rightResult;
    /// <summary>
    /// Fixed at construction; true only when the left constructor was used.
    /// </summary>
    private readonly bool left;
}
