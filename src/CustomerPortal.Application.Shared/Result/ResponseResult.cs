/*
 * Two result envelopes share ReturnState and ReturnMessage. The generic one carries one T or a
 * sequence of them, and the other carries ASP.NET Core Identity errors, single or listed.
 */
#nullable enable
using Microsoft.AspNetCore.Identity;

namespace CustomerPortal.Application.Shared.Result;
public class ResponseResult<T>
{
    public bool ReturnState { get; set; }
    public string? ReturnMessage { get; set; }
    public T? Result { get; set; }
    public IEnumerable<T>? ResultList { get; set; }
}

public class ResponseResult
{

    public bool ReturnState { get; set; }
    public string? ReturnMessage { get; set; }
    public IEnumerable<IdentityError>? Errors { get; set; }
    public IdentityError? Error { get; set; }
}
