/*
 * Tests GetFirst on nested AggregateException chains. A chain of single-child aggregates is
 * unwrapped down to its innermost exception. A level with two distinct children comes back as an
 * aggregate.
 */
using System;
using BrimeTor.TemCommon.Extensions;
using NUnit.Framework;

namespace BrimeTor.TemCommon.Tests;

[TestFixture]
public class ExceptionExtensionsTests
{
    [Test]
    public void GetFirst_ReturnsInnerException()
    {
        // Arrange
        var e = new AggregateException(
            new AggregateException(
                new AggregateException(
                    new AggregateException(
                        new Exception("Inner error.")))));

        // Act
        var actual = e.GetFirst();

        // Assert
        Assert.AreEqual("Inner error.", actual.Message);
    }

    [Test]
    public void GetFirst_WhenMultipleExceptions_ReturnsSingleAggregateException()
    {
        // Arrange
        var e = new AggregateException(
            new AggregateException(
                new AggregateException(
                    new Exception("Second inner error")),
                new Exception("First inner error")));

        // Act
        var actual = e.GetFirst();

        // Assert
        Assert.IsInstanceOf<AggregateException>(actual);
        // The preceding type assertion fails the test before this cast could throw.
        var actualAggregate = (AggregateException)actual;
        // Exactly two children with the two leaf messages are expected. This means the one-child
        // aggregate wrapping the second error must be flattened rather than kept as its own child.
        Assert.AreEqual(2, actualAggregate.InnerExceptions.Count);
        Assert.That(actualAggregate.InnerExceptions, Has.Exactly(1).
            Matches<Exception>(e => e.Message == "First inner error"));
        Assert.That(actualAggregate.InnerExceptions, Has.Exactly(1).
            Matches<Exception>(e => e.Message == "Second inner error"));
    }

    /// <summary>
    /// When the two leaves have the same type and message, the assertion expects that leaf message
    /// itself rather than an aggregate's message.
    /// </summary>
    [Test]
    public void GetFirst_WhenMultipleExceptionsOfSameTypeAndMessage_ReturnsFirstException()
    {
        // Arrange
        var e = new AggregateException(
            new AggregateException(
                new AggregateException(
                    new Exception("Inner error.")),
                new Exception("Inner error.")));

        // Act
        var actual = e.GetFirst();

        // Assert
        Assert.AreEqual("Inner error.", actual.Message);
    }
}
