/*
 * Checks that events arrive in the order of a list of predicates. Each event is tested only
 * against the first remaining predicate, which is removed when it matches. CheckPredicates fails
 * the test if any predicates are left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
namespace BrimeTor.TemCommon.Tests;

public sealed class EventChecker<T>
{
    private readonly List<Predicate<T>> predicates;

    /// <summary>
    /// Any single event satisfies this checker.
    /// </summary>
    public EventChecker() : this(_ => true)
    {
    }

    public EventChecker(params Predicate<T>[] predicates)
    {
        this.predicates = predicates.ToList();
    }

    public void Handler(T eventData)
    {
        // An event that fails the first predicate is ignored, so unrelated events in between do
        // not break the sequence.
        if (predicates.Any() && predicates[0](eventData))
        {
            predicates.RemoveAt(0);
        }
    }

    public void Handler(object e, T eventData)
    {
        Handler(eventData);
    }

    public void CheckPredicates(string assertMessage = null)
    {
        if (predicates.Any())
        {
            Assert.Fail(assertMessage ?? "Events were not raised.");
        }
    }
}
