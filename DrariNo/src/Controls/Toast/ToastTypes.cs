/*
 * Internal three-member enum whose default value, 0, is Success.
 */
namespace DrariNo.Controls.Toast;

internal enum ToastTypes
{
    Success,
    Failure,
    Info
}
