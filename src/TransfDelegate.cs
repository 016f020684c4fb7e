/*
 * Delegate type for callbacks that receive a single Result value.
 */
using braderex.Models;

namespace braderex
{
    public delegate void TransfDelegate( Result value );
}
